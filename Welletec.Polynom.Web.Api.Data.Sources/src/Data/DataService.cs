/*
 * Gives repository classes a common base over an API session: lookups that turn stored API objects
 * into entities, helpers that move work onto the thread pool, and static transaction wrappers.
 * Every static Transaction and BackgroundTransaction overload takes the same process-wide lock and
 * starts a transaction on the given session. It commits when the action returns and rolls back
 * when the action throws. The generic subclass adds lookups by identifier or by uid string, plus a
 * duplicate-name check that reads the storage's setting. HandleException maps failures into
 * AppException types but returns them rather than throwing.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data
{
    /// <summary>
    /// Entity-typed base. Each lookup runs on the thread pool through Run and hands a found API
    /// object to the caller's factory, returning default(TEntity) when nothing matches.
    /// </summary>
    public abstract class DataService<TEntity> : DataService, IDataService<TEntity>
        where TEntity : IIdentifiableObject
    {
        public DataService(ISession session) : base(session)
        {
        }

        protected Task<TEntity> GetByIdentifierAsync<TSource>(IIdentifiableObject identifier, Func<TSource, TEntity> factory, CancellationToken cancellationToken = default)
            where TSource : class, IApiObject
        {
            return Run(() =>
            {
                // The as cast yields null when the stored object is of another type, so a type
                // mismatch is reported like a missing object and the factory is not called.
                var apiObject = Session.Objects.Get(identifier.ToApiIdentifier()) as TSource;

                if (apiObject != null)
                {
                    return factory(apiObject);
                }

                return default;
            }, cancellationToken);
        }

        protected Task<TEntity> GetByUidAsync<TSource>(string uid, Func<TSource, TEntity> factory, CancellationToken cancellationToken = default)
            where TSource : class, IAbleToHaveId
        {
            return Run(() =>
            {
                // Guid.Parse throws FormatException for a malformed uid and ArgumentNullException
                // for null, and that exception ends up in the returned task.
                var objectId = Guid.Parse(uid);
                var apiObject = Session.Objects.Get<TSource>(objectId);

                if (apiObject == null)
                {
                    return default;
                }

                return factory(apiObject);
            }, cancellationToken);
        }

        /// <summary>
        /// Позволяет понять, можно ли создавать дубликат объекта по указанному имени
        /// </summary>
        /// <param name="findNameDuplicate">Функция, проверяющая дубликат</param>
        /// <param name="name">Строка имени</param>
        /// <returns>True Если мы можем создать дубликат объекта с указанным именем</returns>
        protected bool CanCreateObjectWithDuplicateName(Func<string, bool> findNameDuplicate, string name)
        {
            // This short-circuits, so when the storage setting is anything but NotCan the check
            // function is never called. Example: with the setting NotCan and an existing object
            // named A, the result is false for A and true for B.
            return Session.Storage.AllowDuplicateNames != CanDoEnum.NotCan || !findNameDuplicate.Invoke(name);
        }
    }

    public abstract class DataService : IDataService
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards; all instance lookups read objects
        /// through it.
        /// </summary>
        protected ISession Session { get; }

        public DataService(ISession session)
        {
            Session = session ?? throw new ArgumentNullException(nameof(session));
        }

        /// <summary>
        /// Synchronous counterpart of the identifier lookup. It returns false both when nothing is
        /// stored under the identifier and when the stored object is not a TSource.
        /// </summary>
        protected bool TryGetApiObject<TSource>(IIdentifiableObject identifier, out TSource apiObject) where TSource : class, IApiObject
        {
            apiObject = Session.Objects.Get(identifier.ToApiIdentifier()) as TSource;
            return apiObject != null;
        }

        protected Task Run(Action action, CancellationToken cancellationToken = default)
        {
            return Task.Run(action, cancellationToken);
        }

        protected Task<TResult> Run<TResult>(Func<TResult> function, CancellationToken cancellationToken = default)
        {
            return Task.Run(function, cancellationToken);
        }

        /// <summary>
        /// Task.Run unwraps the inner task, so the returned task finishes when the asynchronous
        /// function finishes, not when it merely hands back its task.
        /// </summary>
        protected Task<TResult> Run<TResult>(Func<Task<TResult>> function, CancellationToken cancellationToken = default)
        {
            return Task.Run(function, cancellationToken);
        }

        /// <summary>
        /// The lock is static in the non-generic base, so one lock serializes transactions from
        /// every DataService subclass and every session in the process.
        /// </summary>
        private static object _locker = new object();

        /// <summary>
        /// Commit sits inside the try, so a failing Commit also triggers a rollback. Any exception
        /// from the action or the commit is rethrown unchanged.
        /// </summary>
        public static void Transaction(ISession session, Action action)
        {
            lock (_locker)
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
        }

        public static T Transaction<T>(ISession session, Func<T> action)
        {
            lock (_locker)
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
        }

        /// <summary>
        /// The lock is held and Commit runs only once the action's task completes; a fault inside
        /// the task causes a rollback.
        /// </summary>
        public static Task<T> Transaction<T>(ISession session, Func<Task<T>> action)
        {
            lock (_locker)
            {
                var transaction = session.Objects.StartTransaction();

                try
                {
                    // Blocks the calling thread until the action's task ends, so the returned task
                    // is already completed when this method returns.
                    var result = action().GetAwaiter().GetResult();
                    transaction.Commit();

                    return Task.FromResult(result);
                }
                catch (Exception)
                {
                    transaction.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// Cancellation is checked only after the action has run to its end. A cancelled task
        /// therefore still does all its work and then discards it by rollback.
        /// </summary>
        public static BackgroundTaskStatus BackgroundTransaction(ISession session, Action action, CancellationToken token)
        {
            lock (_locker)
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
                catch
                {
                    transaction.Rollback();
                    return BackgroundTaskStatus.Error;
                }
            }
        }

        /// <summary>
        /// Same flow as the overload above, plus one progress message on the hub for each outcome.
        /// Here every exception, access-denied included, becomes Error, and the message carries
        /// operationInfo but not the exception.
        /// </summary>
        public static BackgroundTaskStatus BackgroundTransaction(ISession session, Action action, CancellationToken token,
            IPolynomApiEventsHub polynomApiEventsHub, string operationInfo)
        {
            lock (_locker)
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
                catch
                {
                    transaction.Rollback();
                    polynomApiEventsHub.BackgroundTaskProgress($"Ошибка при выполнении операции: {operationInfo}");
                    return BackgroundTaskStatus.Error;
                }
            }
        }

        /// <summary>
        /// Returns the mapped exception for the caller to throw. Example: an AppException comes
        /// back as the same instance, and a ClassNotFoundExceptionFault fault becomes
        /// InvalidObjectTypeException. Anything else is wrapped in an AppException that keeps its
        /// message and holds the original as the inner exception.
        /// </summary>
        public Exception HandleException(Exception ex)
        {
            if (ex is AppException appEx)
            {
                return appEx;
            }

            if (ex is FaultException<ClassNotFoundExceptionFault>)
            {
                return new InvalidObjectTypeException();
            }

            return new AppException(ex.Message, ex);
        }

        /// <summary>
        /// Сравнивает идентификаторы объектов. Это работает для любых объектов с идентификаторами.
        /// </summary>
        /// <param name="apiSrc">Объект API</param>
        /// <param name="dst">Интересующий нас объект с идентификатором</param>
        /// <returns>True, если идентификаторы эквивалентны. Сравнивает по ObjectId и ObjectType</returns>
        protected bool IdentifierEquals(IApiObject apiSrc, IIdentifiableObject dst)
        {
            if (apiSrc == null && dst == null)
                return true;

            if (dst == null || apiSrc == null)
                return false;

            // Type ids are compared as integers because the two sides use different enum types.
            // Both the id and the type must match.
            return apiSrc.ObjectId == dst.ObjectId && (int)apiSrc.ObjectType == (int)dst.TypeId;
        }
    }
}
