// Stand-in for the catalogue engine: ITableRow, the table row contract of the property model (Ownership.OwnersTable). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableRow
    {
    }
}
