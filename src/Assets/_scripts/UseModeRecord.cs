//Remembers the use mode a character last selected for an item (by item ID), so it is selected again when the item is switched back to.
public class UseModeRecord
{
    public int itemID;
    public int selectedUseMode;

    public UseModeRecord(int itemIDIn, int selectedUseModeIn)
    {
        itemID = itemIDIn;
        selectedUseMode = selectedUseModeIn;
    }
}
