// Stand-in for the catalogue engine: a unit of a measure entity. Not the real engine.
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasureUnit : IModelObject, IDeleteable, IAbleToHaveId, ICodeableApiObject, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        string CodeOkei { get; set; }

        double ConvertFromBasicUnit(double value);

        string Designation { get; set; }

        double FromBasicFactor { get; set; }

        double FromBasicOffset { get; set; }

        IEnumerable<IStatisticItem> GetStatistic(IPropertiesModelRegistry registry, StatisticOptions options, IObjectIdGenerator objectIdGenerator);

        CoreObjectIdentifier Identifier { get; }

        string InternationalDesignationOkei { get; set; }

        string InternationalLiteralDesignation { get; set; }

        bool IsBasic { get; set; }

        string LiteralDesignation { get; set; }

        IMeasureEntity MeasureEntity { get; }
    }
}
