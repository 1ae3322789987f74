/*
 * Journals transaction begin, commit and rollback and keeps the number of open transactions, which
 * EventLoggersSource reads before it lets logging be switched.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the beginning and the end of transactions and counts the open ones.
    /// </summary>
    public class TransactionLogger
    {
        private readonly EventLogger _logger;

        public TransactionLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public int OpenTransactionsCount { get; private set; }

        public void LogTransactionBeginning()
        {
            // The count goes up before the record is written, so the transaction counts as open
            // even if writing the record throws.
            OpenTransactionsCount++;
            _logger.AddEventRecord(EventKind.TransactionBegun, []);
        }

        public void LogTransactionCommiting(Action commitingAction)
        {
            _logger.Log(commitingAction, EventKind.TransactionCommitted, EventKind.TransactionNotCommitted, null, Guid.Empty);
            // Reached only after Log returns. If Log throws, the transaction stays counted as open
            // until LogTransactionRollingBack lowers the count.
            OpenTransactionsCount--;
        }

        public void LogTransactionRollingBack()
        {
            OpenTransactionsCount--;
            _logger.AddEventRecord(EventKind.TransactionRolledBack, []);
        }
    }
}
