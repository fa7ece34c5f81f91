// An int and a bool returned together
public class IntBoolObject
{
    public int thisInt;
    public bool thisBool;

    public IntBoolObject(int thisIntIn, bool thisBoolIn)
    {
        thisInt = thisIntIn;
        thisBool = thisBoolIn;
    }
}
