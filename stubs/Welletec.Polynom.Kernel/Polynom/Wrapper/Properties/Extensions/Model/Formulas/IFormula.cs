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

        IPropertyValueCommon Evaluate(IContractProperty arg0);

        object MoveTo(IFormulaGroup arg0);

        string Body { get; set; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup OwnerBaseGroup { get; set; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaParameter> Parameters { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.IFormulaAppointer> AllAppointers { get; }

        IFormulaGroup OwnerGroup { get; set; }

        Guid Id { get; }

        bool CanMoveTo(IFormulaGroup arg0);

        IFormula CopyTo(IFormulaGroup arg0, string nameOfCopy);

        IFormula WrapperFormula { get; }

        IModelCollection<IOwnerFormula> InOwnerFormulas { get; }
    }
}
