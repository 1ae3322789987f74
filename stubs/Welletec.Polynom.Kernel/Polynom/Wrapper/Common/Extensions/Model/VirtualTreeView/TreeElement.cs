// Stand-in for the catalogue engine: an element of a tree view. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView
{
    public class TreeElement
    {
    }
}
