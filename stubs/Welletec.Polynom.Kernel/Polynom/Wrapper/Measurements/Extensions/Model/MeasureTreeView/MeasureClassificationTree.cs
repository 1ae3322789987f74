// Stand-in for the catalogue engine: the tree view of the measures. Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;

namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model.MeasureTreeView
{
    /// <summary>
    /// The measure entities of a storage as a tree, each with its units below it.
    /// </summary>
    public class MeasureClassificationTree : CoreTree
    {
        public MeasureClassificationTree(IMeasurementsModelRegistry registry, ISubscriptionsManager subscriptionsManager)
        {
            RootNode = new TreeElement(this, null, null, null, 0, null);
            foreach (var measureEntity in registry.AllMeasureEntities)
            {
                var element = new TreeElement(this, RootNode, measureEntity, measureEntity.Name, 0, null);
                foreach (var measureUnit in measureEntity.Units)
                {
                    _ = new TreeElement(this, element, measureUnit, measureUnit.Name, 0, null);
                }
            }
        }
    }
}
