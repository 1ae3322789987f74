/*
 * Settable column data whose four members match the parameters of
 * ITablePropertyDefinition.CreateTablePropertyValueColumnData.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public partial interface ITablePropertyValueColumnData
    {
        IFormula Formula { get; set; }
        IMeasureUnit MeasureUnit { get; set; }

        int Width { get; set; }

        bool IsFormulaOverriddenByNull { get; set; }
    }
}
