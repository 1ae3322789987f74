/*
 * Serves as the base for data services whose entities can be looked up by a location string.
 * Derived classes implement GetByLocationAsync and can build it on GetLocateableObjectAsync, which
 * resolves the location through the session and converts the match with a caller-supplied factory.
 * GetDefaultLocationAsync goes the other way, from an identifier to its default location.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data;

public abstract class LocateableObjectDataService<TEntity> : BaseDataService<TEntity>, ILocateableDataService<TEntity>
    where TEntity : class, IIdentifiableObject
{
    protected LocateableObjectDataService(ISession session) : base(session)
    {
    }

    public abstract Task<TEntity> GetByLocationAsync(string location, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// TSource is the API type expected at the location, and factory turns it into the entity.
    /// </summary>
    protected async Task<TEntity> GetLocateableObjectAsync<TSource>(string location, Func<TSource, TEntity> factory, CancellationToken cancellationToken = default)
        where TSource : class, IApiObject
    {
        // Awaiting a completed task lets the rest of the method run synchronously.
        await Task.CompletedTask;

        try
        {
            // An object found at the location but of a different type yields null rather than an
            // exception.
            return Session.Objects.Locate(location) is not TSource source ? null! : factory(source);
        }
        catch (Exception)
        {
            // Any exception from Locate or from the factory becomes a not-found error, and the
            // original exception is dropped.
            throw DataNotFoundException.ApiObject();
        }
    }

    public Task<string> GetDefaultLocationAsync(IIdentifiableObject identifier, CancellationToken cancellationToken = default) => Run(() =>
    {
        // Fails with not found when the identifier does not resolve to a locateable object.
        var apiObject = Session.Objects.Get<ILocateableApiObject>(identifier.ToApiIdentifier()) ?? throw DataNotFoundException.ApiObject();

        var result = apiObject.GetDefaultLocation();

        return result;
    }, cancellationToken);
}
