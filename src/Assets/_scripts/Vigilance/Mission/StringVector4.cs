/// <summary>
/// A class with no fields or methods, so its instances carry no data.
/// </summary>
public class StringVector4
{
}
