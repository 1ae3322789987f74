// Stand-in for the catalogue engine: Transaction, the transaction of the property model (Transactions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class Transaction
    {
    }
}
