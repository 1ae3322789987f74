namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How the content of a group is displayed.
    /// </summary>
    public enum GroupDisplayMode : int
    {
        List = 0,
        Table = 1,
        Tile = 2,
    }
}
