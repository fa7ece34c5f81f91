// A save folder and its real world save time, for sorting the save slot list
public class SaveSorting
{
	public int positionInSaveFolders;
	public ulong realWorldTimeValue;
	public string saveFolderName;

	/// <summary>
	/// Stores the three values exactly as given; nothing is checked or converted here.
	/// </summary>
	public SaveSorting(int positionInSaveFoldersIn, ulong realWorldTimeValueIn, string saveFolderNameIn)
	{
		positionInSaveFolders = positionInSaveFoldersIn;
		realWorldTimeValue = realWorldTimeValueIn;
		saveFolderName = saveFolderNameIn;
	}
}
