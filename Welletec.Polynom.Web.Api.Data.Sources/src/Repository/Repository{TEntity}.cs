/*
 * Adds entity-typed lookups to the base repository. The source API object is read from the session
 * on the thread pool, and a missing object yields default. Otherwise the object is mapped to the
 * entity through a caller-supplied factory. It also checks whether a name may be used given the
 * storage's duplicate-name policy.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository
{
	public abstract class Repository<TEntity> : Repository, IRepository<TEntity> where TEntity : IIdentifiableObject
{
	public Repository(ISession session) : base(session)
	{
	}

	protected Task<TEntity?> GetByIdentifierAsync<TSource>(IIdentifiableObject identifier, Func<TSource, TEntity?> factory, CancellationToken cancellationToken = default) where TSource : class, IApiObject
	{
		return Run(() =>
		{
			var source = Session.Objects.Get<TSource>(identifier.ToApiIdentifier());

			if (source == null) return default;

			// A null returned by the factory is passed through as the result.
			return factory(source);
		}, cancellationToken);
	}

	protected Task<TEntity?> GetByUidAsync<TSource>(string uid, Func<TSource, TEntity?> factory, CancellationToken cancellationToken = default) where TSource : class, IAbleToHaveId
	{
		return Run(() =>
		{
			// A malformed uid makes Guid.Parse throw inside the task, so the FormatException
			// surfaces when the returned task is awaited.
			var id = Guid.Parse(uid);
			var source = Session.Objects.Get<TSource>(id);
			if (source is null) return default;
			return factory(source);
		}, cancellationToken);
	}

	protected bool CanCreateObjectWithDuplicateName(Func<string, bool> findNameDuplicate, string name)
	{
		// Duplicate check runs only when storage reports NotCan; then a name is accepted only when
		// no duplicate is found.
		return Session.Storage.AllowDuplicateNames != CanDoEnum.NotCan || !findNameDuplicate(name);
	}
}
}
