/*
 * Table value data as a jagged array of abstract values plus an array of column data, both
 * get-only here.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public partial interface ITablePropertyValueData : IPropertyValueData
    {
        Welletec.Polynom.Common.Values.IAbstractValue[][] Value { get; }
        ITablePropertyValueColumnData[] ColumnDatas { get; }
    }
}
