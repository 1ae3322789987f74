// Stand-in for the catalogue engine: IFormulaAppointer, the formula appointer contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaAppointer : IAbleToHaveId
    {
        IEnumerable<IFormulaAppointer> SubFormulaAppointers { get; }

        IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        IEnumerable<IPropertyOwner> GetFormulaAppointedOwners();

        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier conceptPropertySource, IFormula formula);

        bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        IFormulaAppointer WrapperFormulaAppointer { get; }
    }
}
