// Stand-in for the catalogue engine: IComparingCondition, the comparing condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingCondition : IAbleToHaveName, IModelObject
    {
        IComparingConditionDefinition ComparingConditionDefinition { get; }

        IComparingConditionDefinitionEnd ComparingConditionDefinitionEnd { get; }

        bool IsEnabled { get; set; }

        bool IsMandatory { get; }

        string Name { get; }
    }
}
