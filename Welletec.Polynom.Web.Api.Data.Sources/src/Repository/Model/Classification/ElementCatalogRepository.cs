/*
 * Maps element catalogs from the session's object model to API models and applies create, update
 * and delete requests to them. Reads go through the base class helpers or through Run, which
 * resolves an object from Session.Objects and converts it with
 * ElementCatalogMapper.ToElementCatalog. Writes go through Repository.TransactionAsync with the
 * same Session, which both looks the object up and changes it. When a lookup finds nothing, the
 * method throws DataNotFoundException instead of returning null, so callers never get a null
 * catalog.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Element;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Classification
{
    public class ElementCatalogRepository: LocateableObjectRepository<IElementCatalog>, IElementCatalogRepository
    {
        public ILogger<ElementCatalogRepository> Logger { get; }

        public ElementCatalogRepository(ILogger<ElementCatalogRepository> logger, ISession session): base(session)
        {
            Logger = logger;
        }


        /// <summary>
        /// The base lookup resolves the location and applies the mapper; a null result becomes the
        /// ElementCatalog not-found exception.
        /// </summary>
        public override async Task<IElementCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
        {
            var catalog = await GetLocateableObjectAsync<ICatalog>(location: location,
                convert: catalog => ElementCatalogMapper.ToElementCatalog(catalog),
                cancellationToken: cancellationToken);

            return catalog ?? throw DataNotFoundException.ElementCatalog();
        }

        /// <summary>
        /// Uses the same pattern as the location lookup, but resolves the object from the request's
        /// identifier through the GetByIdentifierAsync extension.
        /// </summary>
        public override async Task<IElementCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var catalog = await this.GetByIdentifierAsync<ICatalog>(request, 
                catalog => ElementCatalogMapper.ToElementCatalog(catalog), 
                cancellationToken);

            return catalog ?? throw DataNotFoundException.ElementCatalog();
        }

        public async Task<IElementCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                // Guid.Parse throws FormatException for text that is not a GUID and
                // ArgumentNullException for null, so bad input fails before any lookup.
                var g = Guid.Parse(uid);
                var catalog = Session.Objects.Get<ICatalog>(g);

                if (catalog == null)
                {
                    // This uses the plain DataNotFoundException rather than the ElementCatalog
                    // factory the other lookups in this class use.
                    throw new DataNotFoundException();
                }

                return ElementCatalogMapper.ToElementCatalog(catalog);

            }, cancellationToken);
        }

        /// <summary>
        /// Returns every catalog attached to one reference, mapped to API models in the reference's
        /// own order.
        /// </summary>
        public async Task<List<IElementCatalog>> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await this.Run(() =>
            {
                var reference = Session.Objects.Get<IReference>(request.ToApiIdentifier());

                if (reference == null)
                {
                    throw DataNotFoundException.Reference();
                }

                // A reference with a null Catalogs collection yields an empty list, while a
                // missing reference throws, so callers can tell the two apart.
                if (reference.Catalogs == null)
                {
                    return new List<IElementCatalog>();
                }

                return reference.Catalogs.Select(i => ElementCatalogMapper.ToElementCatalog(i)).ToList();
            }, cancellationToken);
        }

        /// <summary>
        /// The lookup of the parent reference and the creation of the catalog both run inside one
        /// TransactionAsync call.
        /// </summary>
        public async Task<IElementCatalog> CreateAsync(ICreateElementCatalogRequest request, CancellationToken cancellationToken = default)
        {   
            return await Repository.TransactionAsync(Session, () =>
            {
                var reference = Session.Objects.Get<IReference>(request.Reference.ToApiIdentifier());

                if (reference == null)
                {
                    throw DataNotFoundException.Reference();
                }

                // Only the name comes from the request, and other fields such as the description
                // and icon are set later through UpdateAsync.
                var catalog = reference.CreateCatalog(request.Name);

                return ElementCatalogMapper.ToElementCatalog(catalog);
            }, cancellationToken);
        }

        /// <summary>
        /// Applies a partial update: each optional field changes the catalog only when HasValue is
        /// true, so omitted fields keep their stored values.
        /// </summary>
        public async Task<IElementCatalog> UpdateAsync(IUpdateElementCatalogRequest request, CancellationToken cancellationToken = default)
        {
            return await Repository.TransactionAsync(Session, () =>
            {
                var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());

                if (catalog == null)
                {
                    throw DataNotFoundException.ElementCatalog();
                }

                if (request.Name.HasValue)
                {
                    catalog.Name = request.Name.Value;
                }

                if (request.Description.HasValue)
                {
                    // Writes into the existing Description object's Value instead of replacing the
                    // object.
                    catalog.Description.Value = request.Description.Value;
                }

                if (request.IconCode.HasValue)
                {
                    catalog.IconCode = request.IconCode.Value;
                }

                if (request.IsEntry.HasValue)
                {
                    catalog.IsEntry = request.IsEntry.Value;
                }

                return ElementCatalogMapper.ToElementCatalog(catalog);
            }, cancellationToken);
        }

        /// <summary>
        /// Throws the ElementCatalog not-found exception when the identifier resolves to nothing,
        /// so deleting an unknown catalog is an error, not a no-op.
        /// </summary>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());

                if (catalog == null)
                {
                    throw DataNotFoundException.ElementCatalog();
                }

                catalog.Delete();

            }, cancellationToken);
        }
    }
}
