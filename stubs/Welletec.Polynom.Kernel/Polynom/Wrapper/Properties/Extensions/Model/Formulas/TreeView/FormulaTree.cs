// Stand-in for the catalogue engine: FormulaTree, the tree of the formulas of a formula catalog (Formulas). Not the real engine.
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView
{
    /// <summary>
    /// The root shows the formula catalog's groups; below each group its subgroups and, when the options show them, its formulas.
    /// </summary>
    public class FormulaTree : CoreTree
    {
        public FormulaTree(IPropertiesModelRegistry propertiesModelRegistry, ISubscriptionsManager subscriptionsManager, IFormulaCatalog formulaCatalog, FormulaTreeViewOptions options)
        {
            Options = options;
            RootNode = new TreeElement(this, null, formulaCatalog, nameof(FormulaTree), 0, string.Empty);
            AddGroups(RootNode, formulaCatalog.FormulaGroups);
        }

        public FormulaTreeViewOptions Options { get; }

        private void AddGroups(TreeElement parent, IEnumerable<IFormulaGroup> groups)
        {
            foreach (var group in groups)
            {
                var groupElement = new TreeElement(this, parent, group, group.Name, 0, string.Empty);
                AddGroups(groupElement, group.FormulaGroups);
                foreach (var formula in Options.HasFlag(FormulaTreeViewOptions.ShowFormulas) ? group.Formulas : Enumerable.Empty<IFormula>())
                {
                    new TreeElement(this, groupElement, formula, formula.Name, 0, string.Empty);
                }
            }
        }
    }
}
