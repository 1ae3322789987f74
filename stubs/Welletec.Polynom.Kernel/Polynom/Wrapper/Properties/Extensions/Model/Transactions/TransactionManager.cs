// Stand-in for the catalogue engine: TransactionManager, the transactions of one object space (Transactions). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions
{
    public class TransactionManager
    {
        /// <summary> The transaction manager that last started a transaction in this flow of work: it records the changes made in it. </summary>
        private static readonly AsyncLocal<TransactionManager> Current = new AsyncLocal<TransactionManager>();

        /// <summary> True while work is done outside the transactions in this flow of work (<see cref="OutsideTransactions{T}"/>). </summary>
        private static readonly AsyncLocal<bool> Outside = new AsyncLocal<bool>();

        private readonly object _syncObj = new object();
        private readonly short _transactionTypeId;
        private readonly Stack<Transaction> _transactions = new Stack<Transaction>();

        /// <summary> How to undo each change made while a transaction is active, the oldest first. </summary>
        private readonly List<Action> _undo = new List<Action>();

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
                var transaction = new Transaction(_transactionTypeId) { FirstChange = _undo.Count };
                _transactions.Push(transaction);
                Current.Value = this;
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

        /// <summary> Undoes the changes made in the active transaction (and in those nested in it), the newest first, and ends it. </summary>
        public void RollbackTransaction()
        {
            List<Action> undo;
            lock (_syncObj)
            {
                var firstChange = _transactions.Count > 0 ? _transactions.Peek().FirstChange : _undo.Count;
                undo = _undo.GetRange(firstChange, _undo.Count - firstChange);
                _undo.RemoveRange(firstChange, undo.Count);
                End();
            }

            undo.Reverse();
            undo.ForEach(change => change());
        }

        /// <summary>
        /// Keeps how to undo a change made while a transaction started in this flow of work is active; a transaction's
        /// changes stay with the one it is nested in when it commits, and are forgotten when the outermost one does.
        /// </summary>
        internal static void Record(Action undo)
        {
            var manager = Current.Value;
            if (manager == null || Outside.Value)
            {
                return;
            }

            lock (manager._syncObj)
            {
                if (manager._transactions.Count > 0)
                {
                    manager._undo.Add(undo);
                }
            }
        }

        /// <summary> Does <paramref name="work"/> outside the transactions: what it changes is not undone by a rollback. </summary>
        internal static T OutsideTransactions<T>(Func<T> work)
        {
            var outside = Outside.Value;
            Outside.Value = true;
            try
            {
                return work();
            }
            finally
            {
                Outside.Value = outside;
            }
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

                if (_transactions.Count == 0)
                {
                    _undo.Clear();
                }
            }
        }
    }
}
