// Stand-in for the catalogue engine: a tree view. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    public interface ITree
    {
    }
}
