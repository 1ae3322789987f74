using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Document;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;
using IDocumentCatalog = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IDocumentCatalog;
using ApiDocumentCatalog = Welletec.Polynom.Api.IDocumentCatalog;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification;

public class DocumentCatalogRepository(ILogger<DocumentCatalogRepository> logger,
    ISession session
    ) : LocateableObjectRepository<IDocumentCatalog>(session), IDocumentCatalogRepository
{
    public ILogger<DocumentCatalogRepository> Logger { get; } = logger;

    public override async Task<IDocumentCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // A null from the shared helper is turned into the catalog-specific not-found error; the
        // uid and location lookups below follow the same pattern.
        return await GetByIdentifierAsync<ApiDocumentCatalog>(request, source => source.ToDocumentCatalog(), cancellationToken)
            ?? throw DataNotFoundException.DocumentCatalog();
    }

    public async Task<IDocumentCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        return await GetByUidAsync<ApiDocumentCatalog>(uid, source => source.ToDocumentCatalog(), cancellationToken)
            ?? throw DataNotFoundException.DocumentCatalog();
    }

    public override async Task<IDocumentCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        return await GetLocateableObjectAsync<ApiDocumentCatalog>(location, source => source.ToDocumentCatalog(), cancellationToken)
            ?? throw DataNotFoundException.DocumentCatalog();
    }

    public async Task<IDocumentCatalog> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        return await Run(() =>
        {
            // A missing reference reports the reference-not-found error rather than a catalog
            // error, since the catalog is only reached through the reference.
            var reference = Session.Objects.Get<IReference>(request.ToApiIdentifier())
                ?? throw DataNotFoundException.Reference();
            return reference.DocumentCatalog.ToDocumentCatalog();
        }, cancellationToken);
    }

    public async Task<IDocumentCatalog> UpdateAsync(IUpdateDocumentCatalogRequest request, CancellationToken cancellationToken = default)
    {
        // The lookup and every change happen inside the callback passed to
        // Repository.TransactionAsync with this session, so a missing catalog throws before any
        // field is touched.
        return await Repository.TransactionAsync(Session, () =>
        {
            var obj = Session.Objects.Get<ApiDocumentCatalog>(request.ToApiIdentifier())
                ?? throw DataNotFoundException.DocumentCatalog();

            // Name and IsEntry are optional: a field without a value is left as stored, so a
            // request with neither field just returns the catalog unchanged.
            if (request.Name.HasValue)
            {
                obj.Name = request.Name.Value;
            }

            if (request.IsEntry.HasValue)
            {
                obj.IsEntry = request.IsEntry.Value;
            }

            // Mapped after the assignments, so the returned model carries the updated values.
            return obj.ToDocumentCatalog();
        }, cancellationToken);
    }
}
