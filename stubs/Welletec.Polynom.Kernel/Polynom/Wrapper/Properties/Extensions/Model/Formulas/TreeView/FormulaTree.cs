// Stand-in for the catalogue engine: FormulaTree, the formula tree of the property model (Formulas.TreeView). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView
{
    public class FormulaTree
    {
    }
}
