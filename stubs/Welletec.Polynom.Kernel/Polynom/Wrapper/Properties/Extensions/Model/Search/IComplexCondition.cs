// Stand-in for the catalogue engine: IComplexCondition, the complex condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComplexCondition : IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        object AddCondition(ICustomCondition wrapperCondition);

        bool IntersectionType { get; set; }

        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        bool RemoveCondition(ICustomCondition wrapperCondition);

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.ICustomCondition> Conditions { get; }

    }
}
