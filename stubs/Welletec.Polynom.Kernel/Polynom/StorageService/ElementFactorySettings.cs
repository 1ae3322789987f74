// Stand-in for the catalogue engine: an element factory of a storage in the stand-in's settings. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// An element factory the storage holds: the group it makes elements in (made in its reference and catalogue, by
    /// their names), its code and its tables.
    /// </summary>
    public class ElementFactorySettings
    {
        public string Reference { get; set; }

        public string Catalog { get; set; }

        public string Group { get; set; }

        public string Code { get; set; }

        public List<ElementFactoryTableSettings> Tables { get; set; } = [];
    }
}
