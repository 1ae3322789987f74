// Stand-in for the catalogue engine: IEvaluationPropertyInfo, the evaluation property info contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IEvaluationPropertyInfo : IModelObject
    {
        void Evaluate(ICheckProtectionCallback checkProtectionCallback);

        IFormula Formula { get; set; }

        IPropertyOwner PropertyOwner { get; }

        IContractPropertySource ContractPropertySource { get; }

        bool UsePropertyValue { get; set; }

        IAppointedFormula AppointedFormula { get; }
    }
}
