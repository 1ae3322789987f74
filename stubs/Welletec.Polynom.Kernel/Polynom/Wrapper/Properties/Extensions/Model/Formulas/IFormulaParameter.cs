// Stand-in for the catalogue engine: IFormulaParameter, the formula parameter contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaParameter : IAbleToHaveChangeableName, IAbleToHaveId, IModelObject, IDeleteable
    {
        string Name { get; set; }

        string Body { get; set; }

        int Position { get; set; }

        IFormula Formula { get; }

        Guid Id { get; }
    }
}
