// Stand-in for the catalogue engine: ICompatibilityConditionForElement, the compatibility condition for element contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface ICompatibilityConditionForElement : ICompatibilityCondition, IModelObject, IDeleteable, ICustomCondition, IPropertyOwnerScope
    {
        IElement Element { get; set; }

    }
}
