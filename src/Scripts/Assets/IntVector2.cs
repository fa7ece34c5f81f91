// A pair of ints (item id and tier, item id and quantity, mission id and troop units)
public class IntVector2
{
	public int x;
	public int y;

	public IntVector2(int xIn, int yIn)
	{
		x = xIn;
		y = yIn;
	}
}
