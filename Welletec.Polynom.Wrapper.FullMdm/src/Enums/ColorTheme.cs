namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Colour theme of the user interface.
    /// </summary>
    public enum ColorTheme : int
    {
        Light = 0,
        Gray = 1,
        Dark = 2,
    }
}
