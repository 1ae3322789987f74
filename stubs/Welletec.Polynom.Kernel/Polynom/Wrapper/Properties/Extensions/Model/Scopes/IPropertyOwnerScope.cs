// Stand-in for the catalogue engine: IPropertyOwnerScope, the property owner scope contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IPropertyOwnerScope : IModelObject
    {
        IEnumerable<IEnumerable<T>> GetScopeItems<T>(ScopeTemporaryCacheInformation cacheInfo) where T : class;

        IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(bool flag);

        bool Contains(IPropertyOwner propertyOwner);

        IPropertyOwnerScope Except(IPropertyOwnerScope propertyOwnerScope);

        IPropertyOwnerScope Intersect(IPropertyOwnerScope propertyOwnerScope);

        IPropertyOwnerScope Union(IPropertyOwnerScope propertyOwnerScope);

        IPropertyOwnerScope LinkedWith(IPropertyOwnerScope propertyOwnerScope, object value);
    }
}
