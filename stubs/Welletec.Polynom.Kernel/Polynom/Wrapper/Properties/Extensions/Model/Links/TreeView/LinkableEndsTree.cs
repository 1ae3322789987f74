// Stand-in for the catalogue engine: LinkableEndsTree, the linkable ends tree of the property model (Links.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class LinkableEndsTree
    {
    }
}
