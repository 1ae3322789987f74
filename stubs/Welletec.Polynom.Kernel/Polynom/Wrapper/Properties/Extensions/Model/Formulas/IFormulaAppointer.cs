// Stand-in for the catalogue engine: IFormulaAppointer, the formula appointer contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaAppointer
    {
        IEnumerable<IFormulaAppointer> SubFormulaAppointers { get; }

        IEnumerable<IAppointedFormula> AllAppointedFormulas { get; }

        IEnumerable<IPropertyOwner> GetFormulaAppointedOwners();
    }
}
