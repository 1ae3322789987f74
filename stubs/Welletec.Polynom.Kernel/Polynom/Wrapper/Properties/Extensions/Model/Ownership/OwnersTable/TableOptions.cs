// Stand-in for the catalogue engine: TableOptions, the table options values of the property model (Ownership.OwnersTable). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public enum TableOptions
    {
        None = 0
    }
}
