// Stand-in for the catalogue engine: ElementLinksTree, the element links tree of the property model (Links.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class ElementLinksTree
    {
    }
}
