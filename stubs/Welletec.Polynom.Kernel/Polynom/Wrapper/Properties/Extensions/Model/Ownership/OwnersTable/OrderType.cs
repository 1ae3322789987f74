// Stand-in for the catalogue engine: OrderType, the order type values of the property model (Ownership.OwnersTable). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnersTable
{
    public enum OrderType
    {
        None = 0,
        Asc = 1,
        Desc = 2,
    }
}
