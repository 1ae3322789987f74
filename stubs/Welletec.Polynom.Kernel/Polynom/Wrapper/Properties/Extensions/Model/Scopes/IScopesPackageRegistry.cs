// Stand-in for the catalogue engine: IScopesPackageRegistry, the scopes package registry contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IScopesPackageRegistry
    {
        IPropertyOwnerScope CreateFixedPropertyOwnerScope(IEnumerable<IModelObject> owners);

        IEnumerable<ScopesTreeViewType> TreeViewTypes { get; }

        INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(List<IPropertyOwner> propertyOwnerScope, string name);
    }
}
