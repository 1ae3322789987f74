// Stand-in for the catalogue engine: PropDefClassificationTree, the prop def classification tree of the property model (PropertyDefinitions.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView
{
    public class PropDefClassificationTree
    {
    }
}
