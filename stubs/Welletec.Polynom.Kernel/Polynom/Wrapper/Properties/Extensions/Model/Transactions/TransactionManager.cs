// Stand-in for the catalogue engine: TransactionManager, the transactions of one object space (Transactions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class TransactionManager
    {
        private readonly object _syncObj = new object();
        private readonly short _transactionTypeId;
        private readonly Stack<Transaction> _transactions = new Stack<Transaction>();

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
                return _transactions.Count > 0 ? _transactions.Peek() : null;
            }
        }

        /// <summary> A transaction started while another is active is nested in it: it is the active one until it ends. </summary>
        public Transaction StartTransaction()
        {
            lock (_syncObj)
            {
                var transaction = new Transaction(_transactionTypeId);
                _transactions.Push(transaction);
                return transaction;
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
                if (_transactions.Count > 0)
                {
                    _transactions.Pop().IsActive = false;
                }
            }
        }
    }
}
