namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Multiplicity of a link definition end.
    /// </summary>
    public enum LinkEndMultiplicity : int
    {
        None = 0,
        One = 1,
        ZeroOrOne = 2,
        OneOrMany = 3,
        ZeroOrMany = 4,
        ZeroOnly = 5,
        OneOrZero = 6
    }
}
