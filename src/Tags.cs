// The tags lab 045 swaps on its apparatus box (phy_gao_045.cs Update). untag is
// Unity's built-in "Untagged"; the other only names a tag, so it holds its own name.
public static class Tags
{
    public const string mouseOnTrigger = "mouseOnTrigger";
    public const string untag = "Untagged";
}
