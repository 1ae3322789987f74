/*
 * Reads property definition catalogues from the session and maps them to API models, looked up by
 * request identifier, by uid string, or as the session's default catalogue. The identifier and uid
 * lookups throw DataNotFoundException when nothing matches, so callers never receive null from
 * them.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.Extensions.Logging;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Properties;

[InjectableService(typeof(IPropertyDefinitionCatalogDataService))]
public class PropertyDefinitionCatalogDataService : BaseDataService<IPropertyDefinitionCatalog>, IPropertyDefinitionCatalogDataService
{
    public ILogger<PropertyDefinitionCatalogDataService> Logger { get; }

    /// <summary>
    /// The session is handed to the base class, which exposes it as Session; the logger is only
    /// stored.
    /// </summary>
    public PropertyDefinitionCatalogDataService(ILogger<PropertyDefinitionCatalogDataService> logger, ISession session) : base(session)
    {
        Logger = logger;
    }

    /// <summary>
    /// A missing catalogue throws instead of returning null, despite the nullable result.
    /// </summary>
    public override async Task<IPropertyDefinitionCatalog?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default) =>
        await GetByIdentifierAsync<IPropDefCatalog>(request, source => PropertyDefinitionCatalogMapper.ToPropertyDefinitionCatalog(source), cancellationToken)
        ?? throw new DataNotFoundException();

    public async Task<IPropertyDefinitionCatalog?> GetByUidAsync(string uid, CancellationToken cancellationToken = default)
    {
        // Awaiting a completed task adds no real asynchronous work; everything below runs
        // synchronously.
        await Task.CompletedTask;
        // Guid.Parse throws FormatException on a malformed uid, before any lookup.
        var guid = Guid.Parse(uid);
        // A well-formed uid that matches no catalogue gives null here, which the check below turns
        // into DataNotFoundException.
        var propDefCatalog = Session.Objects.Get<IPropDefCatalog>(guid);

        if (propDefCatalog is null)
        {
            throw new DataNotFoundException();
        }

        // Mapping runs only after the null check, so the mapper never receives a missing
        // catalogue.
        return propDefCatalog.ToPropertyDefinitionCatalog();
    }

    public async Task<IPropertyDefinitionCatalog?> GetAsync(CancellationToken cancellationToken = default)
    {
        await Task.CompletedTask;
        // Returns the session's default catalogue; the method is asynchronous only in signature.
        return Session.Objects.PropDefCatalog.ToPropertyDefinitionCatalog();
    }
}
