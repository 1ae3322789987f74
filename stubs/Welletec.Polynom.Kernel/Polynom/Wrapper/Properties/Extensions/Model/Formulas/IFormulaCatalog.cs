// Stand-in for the catalogue engine: IFormulaCatalog, the formula catalog contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulaCatalog : IBaseCatalog, IFormulaGroupOwner, IModelObject, IBaseGroupOwner
    {
        IFormulaGroup CreateFormulaGroup(string name);

        IFormulaGroup CreateFormulaGroup(Guid id, string name);

        IModelCollection<IFormulaGroup> FormulaGroups { get; }
    }
}
