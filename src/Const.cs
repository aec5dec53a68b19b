/// <summary>
/// Object names of the catalogue items: a name holds its own name.
/// </summary>
public static class Const
{
    public static string GmeName_Decoration_1 = "GmeName_Decoration_1";
}
