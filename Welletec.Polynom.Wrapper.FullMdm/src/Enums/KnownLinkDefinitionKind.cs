namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Link definitions every storage has; see ISessionObjects.GetKnownLinkDefinition.
    /// </summary>
    public enum KnownLinkDefinitionKind : int
    {
        MaterialPart = 0,
        ProductManufacturer = 1,
        SpecificationObjectSettingsTemplate = 2,
        ConsistOf = 3,
    }
}
