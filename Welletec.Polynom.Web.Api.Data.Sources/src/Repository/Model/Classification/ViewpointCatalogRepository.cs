/*
 * Reads and renames Polynom viewpoint catalogs through the shared Session, mapping each API
 * catalog to the web IViewpointCatalog model with ViewpointCatalogMapper. Lookups by id, uid and
 * location go through base-class helpers and turn a null into
 * DataNotFoundException.ViewpointCatalog(). Lookup by reference reads the catalog from the
 * reference itself. The only write, UpdateAsync, runs inside TransactionAsync on the same Session.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Viewpoint;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IViewpointCatalog = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IViewpointCatalog;
using ApiViewpointCatalog = Welletec.Polynom.Api.IViewpointCatalog;
using ApiReference = Welletec.Polynom.Api.IReference;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    /// <inheritdoc cref="IViewpointCatalogRepository"/>
    public class ViewpointCatalogRepository : LocateableObjectRepository<IViewpointCatalog>, IViewpointCatalogRepository
    {
        /// <summary>
        /// Получает объект логгера.
        /// </summary>
        public ILogger<ViewpointCatalogRepository> Logger { get; }

        /// <summary>
        /// Инициализирует экземпляр <see cref="ViewpointCatalogRepository"/>.
        /// </summary>
        /// <param name="logger">Объект логгера.</param>
        /// <param name="session">Сессия.</param>
        public ViewpointCatalogRepository(ILogger<ViewpointCatalogRepository> logger, ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc/>
        public override async Task<IViewpointCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // A null from the base helper becomes DataNotFoundException.ViewpointCatalog().
            IViewpointCatalog? viewpointCatalog = await GetByIdentifierAsync<ApiViewpointCatalog>(request, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken).ConfigureAwait(false);
            return viewpointCatalog ?? throw DataNotFoundException.ViewpointCatalog();
        }

        /// <inheritdoc/>
        public async Task<IViewpointCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            // The uid string goes unparsed to the generic base GetByUidAsync helper, unlike
            // ReferenceRepository, which parses a Guid itself.
            IViewpointCatalog? viewpointCatalog = await GetByUidAsync<ApiViewpointCatalog>(uid, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken).ConfigureAwait(false);
            return viewpointCatalog ?? throw DataNotFoundException.ViewpointCatalog();
        }

        /// <inheritdoc/>
        public override async Task<IViewpointCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            // The location string is resolved by the base GetLocateableObjectAsync helper, which
            // also receives the mapper.
            IViewpointCatalog? viewpointCatalog = await GetLocateableObjectAsync<ApiViewpointCatalog>(location, ViewpointCatalogMapper.ToViewpointCatalog, cancellationToken).ConfigureAwait(false);
            return viewpointCatalog ?? throw DataNotFoundException.ViewpointCatalog();
        }

        /// <inheritdoc/>
        public async Task<IViewpointCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            // Runs through the Run wrapper rather than TransactionAsync, since nothing is written.
            return await Run(() =>
            {
                ApiReference? apiReference = Session.Objects.Get<ApiReference>(request.ToApiIdentifier());
                // A missing reference throws the Reference exception, not the ViewpointCatalog
                // one; otherwise the reference's ViewpointCatalog property is passed straight to
                // the mapper.
                return apiReference is null ? throw DataNotFoundException.Reference() : ViewpointCatalogMapper.ToViewpointCatalog(apiReference.ViewpointCatalog);
            }, cancellationToken).ConfigureAwait(false);
        }

        /// <inheritdoc/>
        public async Task<IViewpointCatalog> UpdateAsync(IUpdateViewpointCatalogRequest request, CancellationToken cancellationToken = default)
        {
            return await TransactionAsync(Session, () =>
            {
                ApiViewpointCatalog? apiViewpointCatalog = Session.Objects.Get<ApiViewpointCatalog>(request.ToApiIdentifier());
                // An unknown id throws before any property is touched.
                if (apiViewpointCatalog is null) throw DataNotFoundException.ViewpointCatalog();

                // Name is the only field this update can change; without it the catalog is mapped
                // back unchanged, still inside the transaction.
                if (request.Name.HasValue) apiViewpointCatalog.Name = request.Name.Value;

                // Mapping after the write makes the result carry the new name.
                return ViewpointCatalogMapper.ToViewpointCatalog(apiViewpointCatalog);
            }, cancellationToken).ConfigureAwait(false);
        }
    }
}
