// Stand-in for the catalogue engine: ITableCellValue, the table cell value contract of the property model (Ownership.OwnersTable). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableCellValue
    {
    }
}
