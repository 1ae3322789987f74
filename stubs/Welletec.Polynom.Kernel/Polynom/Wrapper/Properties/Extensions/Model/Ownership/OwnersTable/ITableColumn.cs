// Stand-in for the catalogue engine: ITableColumn, the table column contract of the property model (Ownership.OwnersTable). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public interface ITableColumn
    {
    }
}
