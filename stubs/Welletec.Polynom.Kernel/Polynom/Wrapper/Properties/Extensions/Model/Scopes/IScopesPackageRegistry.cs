// Stand-in for the catalogue engine: IScopesPackageRegistry, the scopes package registry contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IScopesPackageRegistry
    {
        IPropertyOwnerScope CreateFixedPropertyOwnerScope(object arg0);

        IEnumerable<ScopesTreeViewType> TreeViewTypes { get; }

        INamedPropertyOwnerScope CreateNamedPropertyOwnerScope(List<IPropertyOwner> wrapperPropertyOwnerScope, string name);
    }
}
