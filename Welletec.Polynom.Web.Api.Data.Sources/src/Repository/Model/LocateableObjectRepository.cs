/*
 * Gives repositories a way to find entities by a location string, with the lookup itself,
 * GetByLocationAsync, left to derived classes. Both helpers read from the Session handed to the
 * constructor and run their work through the inherited Run with the caller's cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model;

public abstract class LocateableObjectRepository<TEntity> : BaseRepository<TEntity>, ILocateableRepository<TEntity>
    where TEntity : ILocateableObject
{
    #region ILocateableRepository<TEntity> Members

    public abstract Task<TEntity> GetByLocationAsync(string location, CancellationToken cancellationToken = default);

    #endregion

    #region Methods

    protected LocateableObjectRepository(ISession session) : base(session)
    {
    }

    /// <summary>
    /// Resolves the location through Session.Objects.Locate and maps a matching TSource with
    /// factory. When the located object is not a TSource, it returns default instead of throwing.
    /// Any exception from Locate or from factory is replaced by DataNotFoundException, so the
    /// original exception is not passed on.
    /// </summary>
    protected Task<TEntity> GetLocateableObjectAsync<TSource>(string location, Func<TSource, TEntity> factory,
        CancellationToken cancellationToken = default) where TSource : class, IApiObject
    {
        return Run(() =>
        {
            TEntity? result;

            try
            {
                if (Session.Objects.Locate(location, default) is not TSource source)
                {
                    result = default;
                    return result;
                }
                result = factory(source);
            }
            catch (Exception)
            {
                throw DataNotFoundException.ApiObject();
            }

            return result;
        }, cancellationToken);
    }

    /// <summary>
    /// Converts the identifier to an API identifier and fetches the object as ILocateableApiObject.
    /// A missing object raises DataNotFoundException; otherwise the object's own default location
    /// is returned.
    /// </summary>
    public Task<string> GetDefaultLocationAsync(IIdentifiableObject identifier,
        CancellationToken cancellationToken = default)
    {
        return Run(() =>
        {
            var apiObject = Session.Objects.Get<ILocateableApiObject>(identifier.ToApiIdentifier());

            if (apiObject == null)
                throw DataNotFoundException.ApiObject();

            return apiObject.GetDefaultLocation();
        }, cancellationToken);
    }

    #endregion
}
