/*
 * Base class for repositories that wrap an ISession. It resolves API objects by identifier, runs
 * delegates on the thread pool, and maps exceptions into application exceptions. The static
 * Transaction and TransactionAsync helpers all follow one pattern: take a single process-wide
 * lock, start a session transaction, run the action, commit when it returns, and roll back on any
 * exception. The overloads differ in whether they block the caller, whether cancellation is
 * checked, and whether failures are rethrown or turned into a BackgroundTaskStatus.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.BackgroundTask;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Api.Infrastructure;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository;

public abstract class Repository : IRepository
{
	protected ISession Session { get; } = null!;

	public Repository(ISession session)
	{
		// A null session fails at construction, so derived members can use Session without null
		// checks.
		Session = session ??
		          throw new ArgumentNullException(nameof(session));
	}

	/// <summary>
	/// Two nulls count as equal and one null counts as unequal. Otherwise both ObjectId and the
	/// integer values of the two type enums must match, so an ObjectType of 5 equals a TypeId of 5.
	/// </summary>
	protected bool IdentifierEquals(IApiObject? src, IIdentifiableObject? dst)
	{
		if (src is null && dst is null) return true;
		if (dst is null) return false;
		if (src is null) return false;

		return src.ObjectId == dst.ObjectId && (int)src.ObjectType == (int)dst.TypeId;
	}

	protected bool TryGetApiObject<TApi>(IIdentifiableObject identifier, out TApi? apiObject) where TApi : class, IApiObject
	{
		// The lookup result is cast with as, so an object of another API type gives false, the
		// same as a missing one.
		apiObject = Session.Objects.Get(identifier.ToApiIdentifier()) as TApi;
		return apiObject != null;
	}

	protected TApi GetApiObject<TApi>(IIdentifiableObject identifier) where TApi : class, IApiObject
	{
		// The same NotFoundException is thrown whether the object is missing or has a different
		// API type.
		return Session.Objects.Get(identifier.ToApiIdentifier()) as TApi ??
		       throw new NotFoundException();
	}

	protected Task Run(Action action, CancellationToken cancellationToken = default)
	{
		// The token only prevents the delegate from starting if it is already cancelled; it does
		// not interrupt a delegate that is running.
		return Task.Run(action, cancellationToken);
	}

	protected Task<TResult> Run<TResult>(Func<TResult> function, CancellationToken cancellationToken = default)
	{
		return Task.Run(function, cancellationToken);
	}

	protected Task<TResult> Run<TResult>(Func<Task<TResult>>? function, CancellationToken cancellationToken = default)
	{
		// Task.Run unwraps the inner task, so the returned task completes only when the task
		// produced by the function completes.
		return Task.Run(function, cancellationToken);
	}

	/// <summary>
	/// One static lock is shared by every transaction helper and every session, so only one of
	/// these transactions runs at a time in the process.
	/// </summary>
	private static object _locker = new();
	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static T Transaction<T>(ISession session, Func<T> action)
	{
		// Commit happens only after the action returns; any exception rolls back and is rethrown
		// unchanged.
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

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static Task<T> TransactionAsync<T>(ISession session, Func<T> action, CancellationToken cancellationToken)
	{
		// The lock is taken inside Task.Run, so the caller's thread does not wait for the lock;
		// the token only prevents the delegate from starting.
		return Task.Run(() =>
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
		}, cancellationToken);
	}

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static Task<T> TransactionAsync<T>(ISession session, Func<Task<T>> action,
		CancellationToken cancellationToken)
	{
		return Task.Run(() =>
		{
			lock (_locker)
			{
				var transaction = session.Objects.StartTransaction();

				try
				{
					// The returned task is waited on before commit, so its asynchronous work and
					// its faults stay inside the transaction and the lock.
					var result = action().GetAwaiter().GetResult();
					transaction.Commit();
					return result;
				}
				catch (Exception)
				{
					transaction.Rollback();
					throw;
				}
			}

		}, cancellationToken);
	}

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static Task TransactionAsync(ISession session, Action action, CancellationToken cancellationToken)
	{
		// Same commit-or-rollback pattern for an action with no result.
		return Task.Run(() =>
		{
			lock (_locker)
			{
				var transaction = session.Objects.StartTransaction();

				try
				{
					action();
					transaction.Commit();
					return;
				}
				catch (Exception)
				{
					transaction.Rollback();
					throw;
				}
			}

		}, cancellationToken);
	}

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static void Transaction(ISession session, Action action)
	{
		lock (_locker)
		{
			var transaction = session.Objects.StartTransaction();
			try
			{
				action();
				transaction.Commit();
				return;
			}
			catch (Exception)
			{
				transaction.Rollback();
				throw;
			}
		}
	}

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static BackgroundTaskStatus Transaction(ISession session, Action action, CancellationToken token)
	{
		// Cancellation is checked only after the action has finished. If it was requested, the
		// finished work is rolled back and Canceled is returned instead of committing.
		lock (_locker)
		{
			var transaction = session.Objects.StartTransaction();
			try
			{
				action();

				if (token.IsCancellationRequested)
				{
					transaction.Rollback();
					return BackgroundTaskStatus.Canceled;
				}

				transaction.Commit();
				return BackgroundTaskStatus.Succeeded;
			}
			catch (AccessDeniedException)
			{
				// An access denial reaches the caller as an exception after rollback, while every
				// other exception becomes a Failed status.
				transaction.Rollback();
				throw;
			}
			catch (Exception)
			{
				transaction.Rollback();
				return BackgroundTaskStatus.Failed;
			}
		}
	}

	/// <include file='docs.xml' path='docs/Repository/Transaction/*'/>
	public static BackgroundTaskStatus Transaction(ISession session, Action action, CancellationToken token, IPolynomApiEventsHub polynomApiEventsHub, string operationInfo)
	{
		// Same as the overload above, except it sends a progress message through the events hub
		// after the commit or rollback for each outcome. AccessDeniedException is not treated
		// separately here, so it also yields Failed.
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
					return BackgroundTaskStatus.Canceled;
				}

				transaction.Commit();
				polynomApiEventsHub.BackgroundTaskProgress($"Операция выполнена: {operationInfo}");
				return BackgroundTaskStatus.Succeeded;
			}
			catch (Exception)
			{
				transaction.Rollback();
				polynomApiEventsHub.BackgroundTaskProgress($"Ошибка при выполнении операции: {operationInfo}");
				return BackgroundTaskStatus.Failed;
			}
		}
	}

	/// <summary>
	/// Returns the exception rather than throwing it. AppException passes through unchanged, a
	/// ClassNotFoundExceptionFault becomes InvalidObjectTypeException, and anything else is wrapped
	/// in AppException with its message and inner exception.
	/// </summary>
	public Exception HandleException(Exception ex)
	{
		switch (ex)
		{
			case AppException:
				return ex;
			case FaultException<ClassNotFoundExceptionFault>:
				return new InvalidObjectTypeException();
			default:
				return new AppException(ex.Message, ex);
		}
	}

	#region Identifier

	protected ApiObjectIdentifier CreateApiIdentifier(IIdentifiableObject identifiable)
	{
		// Every overload delegates to PolynomApiExtensions.CreateApiIdentifier; the enum overload
		// passes its value as an int.
		return PolynomApiExtensions.CreateApiIdentifier(identifiable.ObjectId, identifiable.TypeId);
	}

	protected ApiObjectIdentifier CreateApiIdentifier(int objectId, Interfaces.Enums.IdentifiableObjectType typeId)
	{
		return PolynomApiExtensions.CreateApiIdentifier(objectId, (int)typeId);
	}

	protected ApiObjectIdentifier CreateApiIdentifier(int objectId, int typeId)
	{
		return PolynomApiExtensions.CreateApiIdentifier(objectId, typeId);
	}

	protected ApiObjectIdentifier CreateApiIdentifier(int objectId, ObjectType typeId)
	{
		return PolynomApiExtensions.CreateApiIdentifier(objectId, typeId);
	}

	#endregion
}
