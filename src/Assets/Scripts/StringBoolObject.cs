// A string and a bool returned together
public class StringBoolObject
{
    public string thisString;
    public bool thisBool;

    public StringBoolObject(string thisStringIn, bool thisBoolIn)
    {
        thisString = thisStringIn;
        thisBool = thisBoolIn;
    }
}
