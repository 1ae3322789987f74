// Stand-in for the catalogue engine: the tree view of the measures. Not the real engine.
namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView
{
    public class MeasureClassificationTree : Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.CoreTree
    {
    }
}
