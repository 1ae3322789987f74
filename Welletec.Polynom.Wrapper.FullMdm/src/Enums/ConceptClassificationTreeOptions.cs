namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a concept classification tree shows.
    /// Default has the same value as ShowNameAndDescription.
    /// </summary>
    [System.Flags()]
    public enum ConceptClassificationTreeOptions : int
    {
        None = 0,
        ShowNameAndDescription = 1,
        Default = ShowNameAndDescription,
    }
}
