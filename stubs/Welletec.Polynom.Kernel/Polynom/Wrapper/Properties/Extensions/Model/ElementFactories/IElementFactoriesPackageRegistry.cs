// Stand-in for the catalogue engine: IElementFactoriesPackageRegistry, the element factories package registry contract of the property model (ElementFactories). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactoriesPackageRegistry
    {
        IElementFactory GetElementFactoryByAbsoluteCode(string absoluteCode);

        IElementFactoryTableRow GetElementFactoryTableRowByAbsoluteCode(string absoluteCode);
    }
}
