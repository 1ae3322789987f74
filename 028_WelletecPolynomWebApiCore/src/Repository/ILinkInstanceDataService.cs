using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link instance data service of one user's API context.
/// </summary>
public interface ILinkInstanceDataService : IDataService
{
    Task<List<IIdentifiableObject>> LinkElementsAsync(IIdentifiableObject linkDefinitionEnd, IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, CancellationToken cancellationToken = default);

    Task LinkMaterialsAssortmentsAsync(IIdentifiableObject linkDefinitionEnd, IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, IIdentifiableObject document, CancellationToken cancellationToken = default);

    Task LinkMaterialsAssortmentsAsync(IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, IIdentifiableObject document, CancellationToken cancellationToken = default);
}
