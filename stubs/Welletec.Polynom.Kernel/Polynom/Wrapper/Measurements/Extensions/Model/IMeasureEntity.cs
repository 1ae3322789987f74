// Stand-in for the catalogue engine: a measure entity (a physical quantity) with its units. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasureEntity : IModelObject, IDeleteable, IAbleToHaveId, ICodeableApiObject, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        IMeasureUnit BasicUnit { get; set; }

        IMeasureUnit CreateMeasureUnit(string name);

        IMeasureUnit CreateMeasureUnit(Guid id, string name);

        IEnumerable<IStatisticItem> GetStatistic(IPropertiesModelRegistry registry, StatisticOptions options, IObjectIdGenerator objectIdGenerator);

        IModelCollection<IMeasureUnit> Units { get; }
    }
}
