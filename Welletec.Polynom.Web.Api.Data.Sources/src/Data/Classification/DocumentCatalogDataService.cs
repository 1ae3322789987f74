/*
 * Serves document catalogs. It reads them by identifier, uid or location through the
 * LocateableObjectDataService helpers, or through a reference that points to one, and updates a
 * catalog's name and entry flag inside a transaction. Every read maps the repository catalog to
 * the API model with DocumentCatalogMapper. A null result from any path becomes
 * DataNotFoundException.DocumentCatalog, or Reference for the reference lookup.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using ApiDocumentCatalog = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocumentCatalog;
using IDocumentCatalog = Welletec.Polynom.Web.Api.Client.Interfaces.IDocumentCatalog;
using IReference = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification
{
    /// <inheritdoc cref="IDocumentCatalogDataService"/>
    public class DocumentCatalogDataService : LocateableObjectDataService<IDocumentCatalog>, IDocumentCatalogDataService
    {
        /// <summary>
        /// Gets the logger.
        /// </summary>
        public ILogger<DocumentCatalogDataService> Logger { get; }

        public DocumentCatalogDataService(
            ILogger<DocumentCatalogDataService> logger,
            ISession session) : base(session)
        {
            Logger = logger;
        }

        /// <inheritdoc/>
        public override async Task<IDocumentCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // The helper fetches the object as ApiDocumentCatalog and applies the mapper. A null
            // result is turned into the catalog-specific not-found exception instead of being
            // returned.
            var catalog = await GetByIdentifierAsync<ApiDocumentCatalog>(
                request,
                source => DocumentCatalogMapper.ToDocumentCatalog(source),
                cancellationToken);
            return catalog == null ? throw DataNotFoundException.DocumentCatalog() : catalog;
        }

        /// <inheritdoc/>
        public async Task<IDocumentCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            var catalog = await GetByUidAsync<ApiDocumentCatalog>(
                uid,
                source => DocumentCatalogMapper.ToDocumentCatalog(source),
                cancellationToken);
            return catalog == null ? throw DataNotFoundException.DocumentCatalog() : catalog;
        }

        /// <inheritdoc/>
        public override async Task<IDocumentCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            var catalog = await GetLocateableObjectAsync<ApiDocumentCatalog>(
                location,
                source => DocumentCatalogMapper.ToDocumentCatalog(source),
                cancellationToken);
            return catalog == null ? throw DataNotFoundException.DocumentCatalog() : catalog;
        }

        /// <inheritdoc/>
        public async Task<IDocumentCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // The request identifies a reference, not a catalog, and the catalog it points to is
            // what gets mapped and returned.
            var reference = Session.Objects.Get<IReference>(request.ToApiIdentifier());
            return reference == null
                ? throw DataNotFoundException.Reference()
                : DocumentCatalogMapper.ToDocumentCatalog(reference.DocumentCatalog);
        }

        /// <inheritdoc/>
        public async Task<IDocumentCatalog> UpdateAsync(IUpdateDocumentCatalogRequest request, CancellationToken cancellationToken = default)
        {
            await Task.CompletedTask;
            // The mapped catalog is built inside the transaction delegate and comes back as
            // Transaction's return value.
            var catalog = DataService.Transaction(Session, () =>
            {
                var catalog = Session.Objects.Get<ApiDocumentCatalog>(
                    request.ToApiIdentifier());

                if (catalog == null)
                {
                    throw DataNotFoundException.DocumentCatalog();
                }

                // The update is partial: only fields whose HasValue is true are written. For
                // example, a request carrying Name but no IsEntry renames the catalog and leaves
                // IsEntry unchanged.
                if (request.Name.HasValue)
                {
                    catalog.Name = request.Name.Value;
                }

                if (request.IsEntry.HasValue)
                {
                    catalog.IsEntry = request.IsEntry.Value;
                }

                // Mapping happens after the edits, so the response carries the updated name and
                // entry flag.
                return DocumentCatalogMapper.ToDocumentCatalog(catalog);
            });

            return catalog;
        }
    }
}
