// Stand-in for the catalogue engine: IFormulaGroup, the formula group contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaGroup : IBaseGroup, IFormulaGroupOwner, IModelObject, IDeleteable, IBaseGroupOwner
    {
        IAbleToHaveName BaseParentGroup { get; }

        IAbleToHaveName Catalog { get; }

        object MoveTo(IBaseGroup destinationGroup);

        bool CanMoveTo(IBaseGroup baseGroup);

        IFormulaGroup CreateFormulaGroup(string name);

        IFormulaGroup CreateFormulaGroup(Guid id, string name);

        IModelCollection<IFormulaGroup> FormulaGroups { get; }

        IFormulaGroup ParentGroup { get; }

        IModelCollection<IFormula> Formulas { get; }
    }
}
