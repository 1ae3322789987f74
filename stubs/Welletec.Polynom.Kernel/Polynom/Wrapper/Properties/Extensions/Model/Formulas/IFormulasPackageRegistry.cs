// Stand-in for the catalogue engine: IFormulasPackageRegistry, the formulas package registry contract of the property model (Formulas). Not the real engine.
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas
{
    public interface IFormulasPackageRegistry
    {
        IFormulaCatalog FormulaCatalog { get; }

        IFormula CreateFormula(Guid id, CoreObjectStorageType coreObjectStorageType, IFormulaGroup formulaGroup, string name);

        IFormulaParameter CreateFormulaParameter(CoreObjectStorageType storageType, IFormula formula, string name);

        IFormulaParameter CreateFormulaParameter(Guid id, CoreObjectStorageType storageType, IFormula formula, string name);

        IFormula GetFormulaByCode(string code);
    }
}
