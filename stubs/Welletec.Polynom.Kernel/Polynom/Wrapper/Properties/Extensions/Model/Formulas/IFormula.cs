// Stand-in for the catalogue engine: IFormula, the formula contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormula : IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveId, IBaseGroupMember, ICodeableApiObject, IModelObject, IDeleteable
    {
        string Name { get; set; }

        string Code { get; set; }

        string Description { get; set; }

        IPropertyValueCommon Evaluate(IContractProperty contractProperty);

        object MoveTo(IFormulaGroup formulaGroup);

        string Body { get; set; }

        IBaseGroup OwnerBaseGroup { get; set; }

        IModelCollection<IFormulaParameter> Parameters { get; }

        IModelCollection<IFormulaAppointer> AllAppointers { get; }

        IFormulaGroup OwnerGroup { get; set; }

        Guid Id { get; }

        bool CanMoveTo(IFormulaGroup formulaGroup);

        IFormula CopyTo(IFormulaGroup formulaGroup, string nameOfCopy);

        IFormula WrapperFormula { get; }

        IModelCollection<IOwnerFormula> InOwnerFormulas { get; }
    }
}
