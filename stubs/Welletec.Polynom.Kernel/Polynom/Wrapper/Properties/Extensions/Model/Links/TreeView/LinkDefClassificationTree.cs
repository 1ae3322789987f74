// Stand-in for the catalogue engine: LinkDefClassificationTree, the link def classification tree of the property model (Links.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView
{
    public class LinkDefClassificationTree
    {
    }
}
