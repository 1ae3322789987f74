// Stand-in for the catalogue engine: ScopesTreeViewType, one kind of scope tree the scopes package offers. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public class ScopesTreeViewType
    {
        public ScopesTreeViewType(ScopesTreeViewKind kind)
        {
            Kind = kind;
        }

        public ScopesTreeViewKind Kind { get; }
    }
}
