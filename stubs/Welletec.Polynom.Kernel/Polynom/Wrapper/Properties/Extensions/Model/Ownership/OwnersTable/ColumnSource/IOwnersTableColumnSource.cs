// Stand-in for the catalogue engine: IOwnersTableColumnSource, the owners table column source contract of the property model (Ownership.OwnersTable.ColumnSource). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable.ColumnSource
{
    public interface IOwnersTableColumnSource
    {
    }
}
