// Stand-in for the catalogue engine: FormulaTreeViewOptions, the formula tree view options values of the property model (Formulas.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView
{
    [Flags]
    public enum FormulaTreeViewOptions
    {
        None = 0,
        ShowFormulas = 1,
    }
}
