/*
 * Reads, creates, updates and deletes element catalogs in the Polynom session and maps them to
 * IElementCatalog. Lookups by location and identifier go through base-class helpers with
 * ElementCatalogMapper as the converter, while the other reads call Session.Objects.Get directly.
 * Each write is wrapped in Transaction, and the mapped catalog is built inside that callback and
 * returned from it. Every lookup that finds nothing throws DataNotFoundException instead of
 * returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using IReference = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReference;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Classification;

/// <summary>
/// Класс ElementCatalogDataService.<br/>
/// Реализует доступ к каталогам элементов.
/// </summary>
/// <seealso cref="Welletec.Polynom.Web.Api.Data.Sources.Data.LocateableObjectDataService{Welletec.Polynom.Web.Api.Data.Interfaces.Models.Classification.IElementCatalog}" />
/// <seealso cref="Welletec.Polynom.Web.Api.Data.Interfaces.Repository.IElementCatalogDataService" />
public class ElementCatalogDataService : LocateableObjectDataService<IElementCatalog>, IElementCatalogDataService
{
    /// <summary>
    /// Источник журналирования
    /// </summary>
    public ILogger<ElementCatalogDataService> Logger { get; }

    /// <summary>
    /// Инициализация класса <see cref="ElementCatalogDataService" />.
    /// </summary>
    /// <param name="logger">Logger</param>
    /// <param name="session">Сессия Polynom</param>
    public ElementCatalogDataService(ILogger<ElementCatalogDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <inheritdoc/>
    public override async Task<IElementCatalog> GetByLocationAsync(string location, CancellationToken cancellationToken = default)
    {
        // The base helper receives the mapper as a delegate; a null result from it becomes the
        // element-catalog not-found error on the next line.
        var entry = await GetLocateableObjectAsync<ICatalog>(location, catalog => ElementCatalogMapper.ToElementCatalog(catalog), cancellationToken);

        return entry ?? throw DataNotFoundException.ElementCatalog();
    }

    /// <inheritdoc/>
    public override async Task<IElementCatalog> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        // Same pattern as the location lookup, but the catalog is resolved from the request's
        // identifier.
        var element = await GetByIdentifierAsync<Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICatalog>(request, catalog => ElementCatalogMapper.ToElementCatalog(catalog), cancellationToken);

        return element ?? throw DataNotFoundException.ElementCatalog();
    }

    /// <summary>
    /// Возвращает каталог элементов
    /// </summary>
    /// <param name="uid">UUID запрашиваемого каталога</param>
    /// <returns>Каталог</returns>
    public async Task<IElementCatalog> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Guid.Parse throws FormatException for a malformed string and ArgumentNullException for
        // null, so a bad uid fails before the session is queried.
        var parse = (Guid.Parse(uid));
        var element = Session.Objects.Get<ICatalog>(parse);

        if (element is null)
        {
            // Unlike the other lookups, this throws the parameterless DataNotFoundException rather
            // than the ElementCatalog variant.
            throw new DataNotFoundException();
        }

        return ElementCatalogMapper.ToElementCatalog(element);
    }

    /// <inheritdoc/>
    public async Task<List<IElementCatalog>> GetByReferenceAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        var apiReference = Session.Objects.Get<IReference>(request.ToApiIdentifier());
        if (apiReference is null)
        {
            throw DataNotFoundException.Reference();
        }

        // A reference whose Catalogs is null yields an empty list rather than an error; catalogs
        // that are present are mapped one by one in their existing order.
        return apiReference.Catalogs?.Select(apiI => ElementCatalogMapper.ToElementCatalog(apiI))?.ToList() ?? new List<IElementCatalog>();
    }

    /// <inheritdoc />
    public async Task<IElementCatalog> CreateAsync(ICreateElementCatalogRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        return Transaction(Session, () =>
        {
            // The reference is looked up inside the transaction, so a missing reference throws
            // from within the callback before any catalog is created.
            var refer = Session.Objects.Get<IReference>(request.Reference.ToApiIdentifier());
            if (refer is null)
            {
                throw DataNotFoundException.Reference();
            }

            // Only the request's name is passed to CreateCatalog; the mapped catalog is returned
            // through Transaction to the caller.
            var catalog = refer.CreateCatalog(request.Name);
            return ElementCatalogMapper.ToElementCatalog(catalog);
        });
    }

    /// <inheritdoc />
    public async Task<IElementCatalog> UpdateAsync(IUpdateElementCatalogRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        return Transaction(Session, () =>
        {
            var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());

            if (catalog is null)
            {
                throw DataNotFoundException.ElementCatalog();
            }

            // Each field is optional: only values with HasValue are written, so a request carrying
            // just Name renames the catalog and leaves Description, IconCode and IsEntry as they
            // were.
            if (request.Name.HasValue)
            {
                catalog.Name = request.Name.Value;
            }
            if (request.Description.HasValue)
            {
                catalog.Description = request.Description.Value;
            }
            if (request.IconCode.HasValue)
            {
                catalog.IconCode = request.IconCode.Value;
            }
            if (request.IsEntry.HasValue)
            {
                catalog.IsEntry = request.IsEntry.Value;
            }

            // The catalog is mapped after the assignments, so the result reflects the updated
            // values.
            return ElementCatalogMapper.ToElementCatalog(catalog);
        });
    }

    /// <inheritdoc />
    public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;

        Transaction(Session, () =>
        {
            // The lookup and the not-found check run inside the transaction callback, so a missing
            // catalog throws before Delete is called.
            var catalog = Session.Objects.Get<ICatalog>(request.ToApiIdentifier());
            if (catalog is null)
            {
                throw DataNotFoundException.ElementCatalog();
            }

            catalog.Delete();
        });
    }
}
