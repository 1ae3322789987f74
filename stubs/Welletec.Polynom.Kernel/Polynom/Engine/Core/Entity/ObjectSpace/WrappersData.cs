// Stand-in for the catalogue engine: what the model keeps for each session of a storage. Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;

namespace Welletec.Polynom.Engine.Core.Entity.ObjectSpace
{
    /// <summary>
    /// What the model keeps for one session: its transactions.
    /// </summary>
    public class WrappersData
    {
        public WrappersData(short transactionTypeId)
        {
            TransactionManager = new TransactionManager(transactionTypeId);
        }

        public TransactionManager TransactionManager { get; }
    }
}
