/*
 * Wraps work in a transaction on the given session, committing when the action returns and rolling
 * back when it throws. These overloads mirror the static transactions in DataService but take no
 * lock, so concurrent calls are not serialized here. The TransactionAsync variants run the work on
 * the thread pool. The BackgroundTaskStatus variants turn the outcome into Success, Aborted or
 * Error instead of rethrowing most exceptions.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions;

public static class TransactionWrapper
{
    /// <summary>
    /// Commit sits inside the try, so a failing Commit is rolled back too. The exception from the
    /// action or the commit is rethrown after the rollback.
    /// </summary>
    public static T Transaction<T>(ISession session, Func<T> action)
    {
        var transaction = session.Objects.StartTransaction();

        try
        {
            var result = action();
            transaction.Commit();
            return result;
        }
        catch (Exception)
        {
            transaction.Rollback();

            throw;
        }
    }

    /// <summary>
    /// The token only prevents the work from starting. Once the transaction begins, the token is
    /// neither checked nor passed to the action.
    /// </summary>
    public static Task<T> TransactionAsync<T>(ISession session, Func<T> action, CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            var transaction = session.Objects.StartTransaction();

            try
            {
                var result = action();
                transaction.Commit();
                return result;
            }
            catch (Exception)
            {
                transaction.Rollback();

                throw;
            }
        }, cancellationToken);
    }

    public static Task<T> TransactionAsync<T>(ISession session, Func<Task<T>> action, CancellationToken cancellationToken)
    {
        return Task.Run(async () =>
        {
            var transaction = session.Objects.StartTransaction();

            try
            {
                // The action's task is awaited, so Commit runs only after that task completes,
                // and exceptions thrown later inside that task cause a rollback.
                var result = await action();
                transaction.Commit();
                return result;
            }
            catch (Exception)
            {
                transaction.Rollback();

                throw;
            }
        }, cancellationToken);
    }

    /// <summary>
    /// Non-generic form of the same pattern; the returned task faults with the action's exception
    /// after the rollback.
    /// </summary>
    public static Task TransactionAsync(ISession session, Action action, CancellationToken cancellationToken)
    {
        return Task.Run(() =>
        {
            var transaction = session.Objects.StartTransaction();

            try
            {
                action();
                transaction.Commit();
            }
            catch (Exception)
            {
                transaction.Rollback();

                throw;
            }
        }, cancellationToken);
    }

    public static void Transaction(ISession session, Action action)
    {
        var transaction = session.Objects.StartTransaction();

        try
        {
            action();
            transaction.Commit();
        }
        catch
        {
            transaction.Rollback();
            throw;
        }
    }

    /// <summary>
    /// Cancellation is checked once, after the action completes, so work finished under a cancelled
    /// token is rolled back and reported as Aborted. Access-denied errors are rethrown, and other
    /// exceptions become Error.
    /// </summary>
    public static BackgroundTaskStatus Transaction(ISession session, Action action, CancellationToken token)
    {
        var transaction = session.Objects.StartTransaction();

        try
        {
            action();

            if (token.IsCancellationRequested)
            {
                transaction.Rollback();
                return BackgroundTaskStatus.Aborted;
            }

            transaction.Commit();

            return BackgroundTaskStatus.Success;
        }
        catch (AccessDeniedException)
        {
            transaction.Rollback();
            throw;
        }
        catch (Exception)
        {
            transaction.Rollback();
            return BackgroundTaskStatus.Error;
        }
    }

    /// <summary>
    /// Posts one progress message to the hub for each outcome, after the commit or rollback. Every
    /// exception, access-denied included, is swallowed and reported as Error.
    /// </summary>
    public static BackgroundTaskStatus Transaction(ISession session, Action action, CancellationToken token,
        IPolynomApiEventsHub polynomApiEventsHub, string operationInfo)
    {
        var transaction = session.Objects.StartTransaction();

        try
        {
            action();

            if (token.IsCancellationRequested)
            {
                transaction.Rollback();
                polynomApiEventsHub.BackgroundTaskProgress($"Операция отменена: {operationInfo}");
                return BackgroundTaskStatus.Aborted;
            }

            transaction.Commit();
            polynomApiEventsHub.BackgroundTaskProgress($"Операция выполнена: {operationInfo}");
            return BackgroundTaskStatus.Success;
        }
        catch (Exception)
        {
            transaction.Rollback();
            polynomApiEventsHub.BackgroundTaskProgress($"Ошибка при выполнении операции: {operationInfo}");
            return BackgroundTaskStatus.Error;
        }
    }
}
