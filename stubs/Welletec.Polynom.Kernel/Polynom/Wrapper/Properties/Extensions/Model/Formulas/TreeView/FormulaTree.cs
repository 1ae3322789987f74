// Stand-in for the catalogue engine: FormulaTree, the tree of the formulas of a formula catalog (Formulas). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView
{
    public class FormulaTree : CoreTree
    {
        public FormulaTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IFormulaCatalog formulaCatalog, FormulaTreeViewOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, null, nameof(FormulaTree), 0, string.Empty);
        }

        public FormulaTreeViewOptions Options { get; }
    }
}
