/*
 * Abstract repository base that adds a by-id lookup to the session-bound Repository base. Each
 * subclass implements GetByIdAsync for its own entity type, which must be an IIdentifiableObject.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository;

/// <inheritdoc cref="IBaseRepository{TEntity}"/>
public abstract class BaseRepository<TEntity> : Repository<TEntity>, IBaseRepository<TEntity>
    where TEntity : IIdentifiableObject
{
    /// <inheritdoc/>
    public abstract Task<TEntity> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Protected, so only subclasses can build it, each passing its own session.
    /// </summary>
    protected BaseRepository(ISession session)
        : base(session) { }
}
