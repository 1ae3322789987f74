namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Highlight colour of the user interface.
    /// </summary>
    public enum ColorHighlight : int
    {
        Blue = 0,
        Green = 1,
        Pink = 2,
    }
}
