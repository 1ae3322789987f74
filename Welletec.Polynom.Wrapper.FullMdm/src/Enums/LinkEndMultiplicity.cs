namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Multiplicity of a link definition end.
    /// </summary>
    public enum LinkEndMultiplicity : int
    {
        Zero = 7,
        Many = 8,
        None = 0,
        One = 1,
        ZeroOrOne = 2,
        OneOrMany = 3,
        ZeroOrMany = 4,
        ZeroOnly = 5,
        OneOrZero = 6,
        /// <summary>Multiplicity not given.</summary>
        Unspecified = 9,
        /// <summary>Zero to one.</summary>
        ZeroToOne = 10
    }
}
