// Stand-in for the catalogue engine: a column of an element factory's table in the stand-in's settings. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// A column of an element factory's table: the property definition of its values, by code, name and type (a
    /// property definition type: String, Double, Integer or Boolean).
    /// </summary>
    public class ElementFactoryColumnSettings
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }
    }
}
