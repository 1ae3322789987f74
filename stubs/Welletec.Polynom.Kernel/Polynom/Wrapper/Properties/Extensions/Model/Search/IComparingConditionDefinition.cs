// Stand-in for the catalogue engine: IComparingConditionDefinition, the comparing condition definition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionDefinition : IAbleToHaveChangeableName, IAbleToHaveName, ICodeableApiObject, IModelObject, IDeleteable
    {
        bool IsMandatory { get; set; }

        int Operation { get; set; }

        MixedComparisonType CurrentType { get; set; }

        IComparingConditionDefinitionMetadata Metadata { get; }

        int Options { get; set; }

        ILinkDefinition LinkDefinition { get; }

        IComparingConditionDefinitionEnd Source { get; }

        IComparingConditionDefinitionEnd Destination { get; }
    }
}
