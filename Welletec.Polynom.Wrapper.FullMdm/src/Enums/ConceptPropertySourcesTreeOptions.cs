namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// What a concept property sources tree shows.
    /// Default has the same value as None.
    /// </summary>
    [System.Flags()]
    public enum ConceptPropertySourcesTreeOptions : int
    {
        None = 0,
        ShowInheritedConceptPropertySources = 1,
        ShowNestedContractPropertySources = 2,
        AsListView = 4,
        Default = None,
    }
}
