// Stand-in for the catalogue engine: the registry of the measurements model: measure entities and their units. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasurementsModelRegistry : IModelRegistry
    {
        IModelCollection<IMeasureEntity> AllMeasureEntities { get; }

        IMeasureEntity CreateMeasureEntity(string name);

        IMeasureEntity CreateMeasureEntity(Guid id, string name);

        MeasurementExportWriter CreateMeasurementExportWriter();

        IMeasureEntity GetMeasureEntityByCode(string code);

        IMeasureUnit GetMeasureUnitByCode(string code);
    }
}
