// Stand-in for the catalogue engine: a table of an element factory in the stand-in's settings. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// A table of an element factory: its name, its prefix in constructor locations, its columns and its rows (a value
    /// per column, as text).
    /// </summary>
    public class ElementFactoryTableSettings
    {
        public string Name { get; set; }

        public string Prefix { get; set; }

        public List<ElementFactoryColumnSettings> Columns { get; set; } = [];

        public List<List<string>> Rows { get; set; } = [];
    }
}
