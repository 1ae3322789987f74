// Stand-in for the catalogue engine: IComplexCondition, the complex condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComplexCondition : IModelObject, IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        object AddCondition(ICustomCondition condition);

        bool IntersectionType { get; set; }

        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        bool RemoveCondition(ICustomCondition condition);

        IModelCollection<ICustomCondition> Conditions { get; }

    }
}
