// Stand-in for the catalogue engine: the tree view of the security objects. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView
{
    public class SecurityTree : Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.CoreTree
    {
    }
}
