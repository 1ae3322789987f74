// Stand-in for the catalogue engine: ICompatibilityCondition, the compatibility condition contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityCondition : IModelObject, IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        IModelCollection<IComparingCondition> ComparingConditions { get; }

    }
}
