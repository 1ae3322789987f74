/*
 * Reads and updates viewpoint catalogs held in a session-backed object store. The id, uid and
 * location lookups hand the search to generic base-class helpers, passing
 * ViewpointCatalogMapper.ToViewpointCatalog to turn the wrapper object into the API model, and
 * turn a null result into a not-found exception. The reference lookup and the update query
 * Session.Objects directly. The update runs its fetch, change and mapping steps inside
 * DataService.Transaction.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Класс реализует методы по работе с каталогом точек зрения.
/// </summary>
public class ViewpointCatalogDataService : LocateableObjectDataService<IViewpointCatalog>, IViewpointCatalogDataService
{
    public ILogger<ViewpointCatalogDataService> Logger { get; }

    public ViewpointCatalogDataService(
        ILogger<ViewpointCatalogDataService> logger,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession session) : base(session)
    {
        Logger = logger;
    }

    public override async Task<IViewpointCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var result = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog>(request, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken);

        // A missing catalog is reported as DataNotFoundException rather than returned as null, so
        // callers never receive a null result.
        return result is null ? throw DataNotFoundException.ViewpointCatalog() : result;
    }
    public async Task<IViewpointCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        var result = await GetByUidAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog>(uid, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken);

        return result is null ? throw DataNotFoundException.ViewpointCatalog() : result;
    }
    public override async Task<IViewpointCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        var result = await GetLocateableObjectAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog>(location, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken);

        return result is null ? throw DataNotFoundException.ViewpointCatalog() : result;
    }
    public async Task<IViewpointCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        // The body is synchronous, and awaiting an already completed task keeps the async
        // signature without yielding.
        await Task.CompletedTask;

        var reference = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference>(request.ToApiIdentifier());

        // The not-found error here names the reference, not the catalog. The catalog is read
        // through the reference's ViewpointCatalog property and passed to the mapper as it is.
        return reference is null ? throw DataNotFoundException.Reference() : ViewpointCatalogMapper.ToViewpointCatalog(reference.ViewpointCatalog);
    }

    public async Task<IViewpointCatalog> UpdateAsync(IUpdateViewpointCatalogRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        // The lookup, rename and mapping all run in the transaction callback, and the mapped
        // catalog the callback returns becomes the method's result.
        return DataService.Transaction(Session, () =>
        {
            var viewpointCatalog = Session.Objects.Get<Welletec.Polynom.Wrapper.FullMdm.Interfaces.IViewpointCatalog>(request.ToApiIdentifier());

            if (viewpointCatalog is null)
            {
                // Throwing here leaves the transaction body before any property has been changed.
                throw DataNotFoundException.ViewpointCatalog();
            }

            // Name is optional. When the request gives it no value, the stored name stays, so a
            // request with nothing set changes nothing and just returns the current catalog.
            if (request.Name.HasValue)
            {
                viewpointCatalog.Name = request.Name.Value;
            }

            // Mapping inside the transaction makes the returned model show the new name.
            return ViewpointCatalogMapper.ToViewpointCatalog(viewpointCatalog);
        });
    }
}
