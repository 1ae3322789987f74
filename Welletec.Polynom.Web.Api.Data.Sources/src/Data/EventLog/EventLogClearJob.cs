/*
 * Deletes the closed session groups of the event log, with their transaction groups, as a
 * background job that reports progress and can be aborted. JobAction collects finished groups,
 * counts them and their transaction groups as progress units, and deletes children before each
 * parent, oldest first. Every delete goes through DeferredTransactionAspect, which opens a session
 * transaction on demand and commits after every tenth delete. The remainder is committed on
 * finish, while an abort or an error rolls back only the open batch, so batches committed earlier
 * stay deleted.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;

/// <summary>
/// Фоновая операция для полной очистки журнала событий
/// </summary>
public class EventLogClearJob : Job
{
    /// <summary>
    /// Total units of work, one per session group plus one per transaction group to delete; Percent
    /// divides by it.
    /// </summary>
    private int _fullProgress;
    private int _currentProgress;
    private Exception? _exception;
    private bool _isAborted;

    /// <summary>
    /// Deletes done since the last commit; reaching 10 triggers a commit.
    /// </summary>
    private int _defferedTransactionCounter;
    /// <summary>
    /// Open batch transaction, or null between batches.
    /// </summary>
    private ITransaction? _apiDeferredTransaction;

    private ISession Session { get; }

    private int Days { get; }
    
    /// <inheritdoc />
    public EventLogClearJob(ISession session, int days)
    {
        Session = session;
        Days = days;
    }
    
    
    /// <summary>
    /// Процент выполнения задания.
    /// </summary>
    public int Percent
    {
        get
        {
            // Guards against dividing by zero before any work is counted. Example: 5 of 13 units
            // done gives (int)(0.3846 * 100) = 38.
            if (_fullProgress == 0)
                return 0;
            return (int)(_currentProgress / (double)_fullProgress * 100);
        }
    }

    /// <inheritdoc />
    protected override void JobAction(CancellationToken token)
    {
        try
        {
            var log = Session.Objects.EventLogRoot;

            var sessionGroupsForRemove = new List<ISessionRecordsGroup>();

            var allSessionGroups = log.SessionRecordsGroups;

            foreach (var sessionRecordsGroup in allSessionGroups)
            {
                // Groups still open or without a closing time are kept, so only finished sessions
                // are removed.
                if (sessionRecordsGroup.SessionResult is SessionRecordsGroupResult.Opened)
                    continue;
                if (sessionRecordsGroup.ClosingDateTime == default)
                    continue;
                
                sessionGroupsForRemove.Add(sessionRecordsGroup);
            }

            // Oldest sessions go first, so an abort leaves the newest ones.
            sessionGroupsForRemove = sessionGroupsForRemove
                .OrderBy(group => group.OpeningDateTime)
                .ToList();

            _fullProgress = sessionGroupsForRemove.Count;

            var transactionCounts = sessionGroupsForRemove
                .Select(group => group.TransactionRecordsGroups.Count)
                .ToList();

            // With no closed groups the job finishes at once; this return is also needed because
            // Aggregate without a seed throws on an empty list.
            if (transactionCounts.Count == 0)
            {
                ExecuteFinish();
                return;
            }
            
            var transactionRecordsCount = transactionCounts
                .Aggregate((fullCount, count) => fullCount + count);
            
            // Example: three groups with 4, 0 and 6 transaction groups give 3 + 10 = 13 units.
            _fullProgress += transactionRecordsCount;
            
            foreach (var sessionRecordsGroup in sessionGroupsForRemove)
            {
                var transactionsGroups = sessionRecordsGroup.TransactionRecordsGroups
                    .OrderBy(group => group.OpeningDateTime)
                    .ToList();
                
                foreach (var transactionRecordsGroup in transactionsGroups)
                {
                    // Checked before each delete, so an abort stops within one item and rolls back
                    // the uncommitted batch.
                    if (_isAborted)
                    {
                        ExecuteAborting();
                        return;
                    }

                    DeferredTransactionAspect(() => transactionRecordsGroup.Delete());
                    
                    _currentProgress++;
                }

                if (_isAborted)
                {
                    ExecuteAborting();
                    return;
                }
                
                DeferredTransactionAspect(() => sessionRecordsGroup.Delete());
                
                _currentProgress++;
            }
            
            // Commits the last batch of fewer than 10 deletes, if one is open.
            ExecuteFinish();
        }
        catch (Exception ex)
        {
            // The open batch is rolled back before the exception is rethrown.
            _exception = ex;
            ExecuteError();
            throw;
        }
    }
    
    /// <inheritdoc />
    public override void Dispose()
    {
    }

    /// <summary>
    /// Отменить выполнение задания.
    /// </summary>
    public void Abort()
    {
        _isAborted = true;
    }

    /// <summary>
    /// Выполнить обработку вернувшейся ошибки
    /// </summary>
    private void ExecuteError()
    {
        RollbackDeferredTransaction();
    }

    /// <summary>
    /// Выполнить начальные действия при старте задачи.
    /// </summary>
    private void ExecuteStart()
    {
        SetBusy(true);
    }

    /// <summary>
    /// Выполнить заключительные действия при завершении задачи.
    /// </summary>
    private void ExecuteFinish()
    {
        SetBusy(false);

        try
        {
            // Commits only if a batch is still open and active; a failed commit is rolled back and
            // rethrown.
            if (_apiDeferredTransaction?.IsActive() ?? false)
                CommitDeferredTransaction();
        }
        catch (Exception)
        {
            RollbackDeferredTransaction();
            throw;
        }
    }

    /// <summary>
    /// Выполнить действия при отмене задачи.
    /// </summary>
    private void ExecuteAborting()
    {
        SetBusy(false);
        RollbackDeferredTransaction();
    }
    
    private void DeferredTransactionAspect(Action action)
    {
        // A new transaction starts on the first delete after each commit or rollback, because both
        // clear this field.
        _apiDeferredTransaction ??= Session.Objects.StartTransaction();
                        
        try
        {
            action.Invoke();
            _defferedTransactionCounter++;
        }
        catch (Exception)
        {
            RollbackDeferredTransaction();
            throw;
        }

        // Example: the 10th successful delete resets the counter and commits, so the 11th opens a
        // fresh transaction.
        if (_defferedTransactionCounter < 10) 
            return;
        
        _defferedTransactionCounter = 0;

        try
        {
            CommitDeferredTransaction();
        }
        catch (Exception)
        {
            RollbackDeferredTransaction();
            throw;
        }
    }
    
    private void CommitDeferredTransaction()
    {
        _apiDeferredTransaction?.Commit();
        _apiDeferredTransaction = null;
    }

    private void RollbackDeferredTransaction()
    {
        _apiDeferredTransaction?.Rollback();
        _apiDeferredTransaction = null;
    }
}
