// Stand-in for the catalogue engine: TransactionManager, the transactions of one object space (Transactions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class TransactionManager
    {
        private readonly object _syncObj = new object();
        private readonly short _transactionTypeId;
        private Transaction _activeTransaction;

        public TransactionManager(short transactionTypeId)
        {
            _transactionTypeId = transactionTypeId;
        }

        /// <summary> Raised before the last commit stores the changes of the transaction. </summary>
        public event EventHandler<BeforeLastCommitEventArgs> BeforeLastCommit;

        /// <summary> True while the changes come from an import. </summary>
        public bool IsImporter { get; set; }

        public Transaction GetActiveTransaction()
        {
            lock (_syncObj)
            {
                return _activeTransaction;
            }
        }

        public Transaction StartTransaction()
        {
            lock (_syncObj)
            {
                if (_activeTransaction != null)
                {
                    throw new InvalidOperationException("A transaction is already active.");
                }

                _activeTransaction = new Transaction(_transactionTypeId);
                return _activeTransaction;
            }
        }

        public void PreCommitTransaction()
        {
            BeforeLastCommit?.Invoke(this, new BeforeLastCommitEventArgs());
        }

        public void CommitTransaction()
        {
            PreCommitTransaction();
            End();
        }

        public void RollbackTransaction()
        {
            End();
        }

        /// <summary> Ends the active transaction, if any, without storing it. </summary>
        public void Clear()
        {
            End();
        }

        private void End()
        {
            lock (_syncObj)
            {
                if (_activeTransaction != null)
                {
                    _activeTransaction.IsActive = false;
                    _activeTransaction = null;
                }
            }
        }
    }
}
