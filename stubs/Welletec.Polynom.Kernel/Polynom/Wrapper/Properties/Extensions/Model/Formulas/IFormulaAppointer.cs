// Stand-in for the catalogue engine: IFormulaAppointer, the formula appointer contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaAppointer : IAbleToHaveId
    {
        IEnumerable<IFormulaAppointer> SubFormulaAppointers { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        IEnumerable<IPropertyOwner> GetFormulaAppointedOwners();

        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        IAppointedFormula AddAppointedFormula(IFormulaTargetQualifier conceptPropertySource, IFormula wrapperFormula);

        bool CanAddAppointedFormula(IFormulaTargetQualifier arg0, IFormula arg1);

        IFormulaAppointer WrapperFormulaAppointer { get; }
    }
}
