namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a formula tree shows.
    /// Default has the same value as ShowFormulas.
    /// </summary>
    [System.Flags()]
    public enum FormulaTreeOptions : int
    {
        None = 0,
        ShowFormulas = 1,
        Default = ShowFormulas,
    }
}
