/*
 * Declares a duplicate workflow: a search for duplicates of a source element inside a search area,
 * then replacing, joining or deleting the chosen items.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The duplicate data service of one user's API context.
/// </summary>
public interface IDuplicateDataService : IDataService
{
    Task<List<ISearchDuplicateItem>> GetDuplicateSearchResultAsync(IIdentifiableObject requestSearchArea, IIdentifiableObject requestSourceElement, CancellationToken cancellationToken = default);

    Task ReplaceDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default);

    /// <summary>
    /// Joining takes the merged property values plus separate lists for elements, properties,
    /// documents, links and viewpoints, and returns nothing.
    /// </summary>
    Task JoinDuplicatesAsync(IAblePropertyValues values, List<IDuplicateObjectItem> elements, List<IJoinPropertyItem> properties, List<IDuplicateObjectItem> documents,
        List<IJoinLinkItem> links, List<IDuplicateObjectItem> viewPoints, CancellationToken cancellationToken = default);

    Task DeleteDuplicatesAsync(List<IDuplicateObjectItem> items, CancellationToken cancellationToken = default);
}
