// Stand-in for the catalogue engine: a measure entity (a physical quantity) with its units. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasureEntity : IModelObject, IDeleteable, IAbleToHaveId, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        IMeasureUnit BasicUnit { get; }

        string Code { get; set; }

        IMeasureUnit CreateMeasureUnit(string name);

        IMeasureUnit CreateMeasureUnit(Guid id, string name);

        string Description { get; set; }

        IEnumerable<IStatisticItem> GetStatistic(IPropertiesModelRegistry registry, StatisticOptions options, IObjectIdGenerator objectIdGenerator);

        string Name { get; set; }

        IModelCollection<IMeasureUnit> Units { get; }
    }
}
