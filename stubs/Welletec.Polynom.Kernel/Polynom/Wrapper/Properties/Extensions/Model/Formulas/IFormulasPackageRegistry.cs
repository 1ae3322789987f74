// Stand-in for the catalogue engine: IFormulasPackageRegistry, the formulas package registry contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulasPackageRegistry
    {
        IFormulaCatalog FormulaCatalog { get; }

        IFormula CreateFormula(Guid arg0, CoreObjectStorageType arg1, IFormulaGroup WrapperFormulaGroup, string name);

        IFormulaParameter CreateFormulaParameter(CoreObjectStorageType wrapperStorageType, IFormula WrapperFormula, string name);

        IFormulaParameter CreateFormulaParameter(Guid arg0, CoreObjectStorageType wrapperStorageType, IFormula WrapperFormula, string name);

        object GetFormulaByCode(string code);
    }
}
