/*
 * Declares the asynchronous link-instance operations of a data service, working on
 * IIdentifiableObject handles or plain ids rather than full models. Linking, attaching concepts
 * and properties, deleting and lookup are separate calls, so any order between them is the
 * caller's to keep, and every method takes an optional CancellationToken.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link instance data service of one user's API context.
/// </summary>
public interface ILinkInstanceDataService : IDataService
{
    /// <summary>
    /// The only linking call that returns something: a list of identifiable objects.
    /// </summary>
    Task<List<IIdentifiableObject>> LinkElementsAsync(IIdentifiableObject linkDefinitionEnd, IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, CancellationToken cancellationToken = default);

    Task LinkMaterialsAssortmentsAsync(IIdentifiableObject linkDefinitionEnd, IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, IIdentifiableObject document, CancellationToken cancellationToken = default);

    /// <summary>
    /// Same as the overload above but without a link definition end.
    /// </summary>
    Task LinkMaterialsAssortmentsAsync(IIdentifiableObject element, List<IIdentifiableObject> elementToLinks, IIdentifiableObject document, CancellationToken cancellationToken = default);

    Task AddConceptsAsync(IIdentifiableObject linkInstance, List<IIdentifiableObject> concepts, CancellationToken cancellationToken = default);

    Task AddPropertiesAsync(IIdentifiableObject linkInstance, List<IIdentifiableObject> propertyDefinitions, CancellationToken cancellationToken = default);

    Task DeleteLinksAsync(IIdentifiableObject linkDefinitionEnd, IIdentifiableObject element, List<IIdentifiableObject> linkedElements, CancellationToken cancellationToken = default);

    /// <summary>
    /// Needs the type as well as the numeric id, whereas GetByUidAsync needs only the uid string.
    /// </summary>
    Task<ILinkInstance> GetByIdAsync(int linkInstanceId, IdentifiableObjectType typeId, CancellationToken cancellationToken = default);

    Task<ILinkInstance> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IGetDetailedInfoResponse> GetDetailedInfoAsync(IGetDetailedInfoRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes one concept, while properties are added and removed as lists.
    /// </summary>
    Task DeleteConceptAsync(IIdentifiableObject linkInstance, IIdentifiableObject concept, CancellationToken cancellationToken = default);

    Task DeletePropertiesAsync(IIdentifiableObject linkInstance, List<IIdentifiableObject> propertyDefinitions, CancellationToken cancellationToken = default);
}
