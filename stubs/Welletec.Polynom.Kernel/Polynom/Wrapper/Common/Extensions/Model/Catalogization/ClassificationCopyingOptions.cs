// Stand-in for the catalogue engine: what a copy of a classification takes along. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    [Flags]
    public enum ClassificationCopyingOptions
    {
        None = 0,
        Elements = 1,
        Documents = 2,
        Structure = 4,
        AppointedConcepts = 8,
        GroupDocuments = 16,
        OwnProperties = 32,
        DocumentCatalog = 64,
        ViewpointCatalog = 128,
        ClassId = 256
    }
}
