// Stand-in for the catalogue engine: ClassificationItemCopyingOptions, the classification item copying options values of the property model (StandardReferences). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    [Flags]
    public enum ClassificationItemCopyingOptions
    {
        None = 0,
        RealizedContracts = 1,
        PropertyValues = 2,
        Documents = 4,
        Links = 8,
        Files = 16,
        ViewpointElements = 32,
        ElementViewpoints = 64,
        UniqueName = 128,
        RestrictedLists = 256,
        ElementViewpointsAsCopies = 512,
    }
}
