// Stand-in for the catalogue engine: writes the measure entities of a storage and their units as XML. Not the real engine.
using System.Xml.Linq;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    /// <summary>
    /// Writes every measure entity of the registry, with its units, as an XML document.
    /// </summary>
    public class MeasurementExportWriter
    {
        private readonly IMeasurementsModelRegistry _registry;

        public MeasurementExportWriter(IMeasurementsModelRegistry registry)
        {
            _registry = registry;
        }

        public string ExportMeasurementToXml()
        {
            var root = new XElement("Measurements",
                _registry.AllMeasureEntities.Select(entity => new XElement("MeasureEntity",
                    new XAttribute("Id", entity.Id),
                    new XAttribute("Name", entity.Name ?? string.Empty),
                    new XAttribute("Code", entity.Code ?? string.Empty),
                    entity.Units.Select(unit => new XElement("MeasureUnit",
                        new XAttribute("Id", unit.Id),
                        new XAttribute("Name", unit.Name ?? string.Empty),
                        new XAttribute("Code", unit.Code ?? string.Empty),
                        new XAttribute("Designation", unit.Designation ?? string.Empty),
                        new XAttribute("IsBasic", unit.IsBasic),
                        new XAttribute("FromBasicFactor", unit.FromBasicFactor),
                        new XAttribute("FromBasicOffset", unit.FromBasicOffset))))));
            return new XDocument(root).ToString();
        }
    }
}
