/*
 * Declares property definition group operations on top of the base data service for
 * IPropertyDefinitionGroup: creation under a parent object, single and batch deletion by id,
 * listing all groups in the catalog or those under a group, lookup by uid, and update through a
 * request.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition group data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionGroupDataService : IBaseDataService<IPropertyDefinitionGroup>
{
    Task<IPropertyDefinitionGroup> CreateAsync(IIdentifiableObject parentObject, string groupName, CancellationToken cancellationToken = default);

    Task DeleteGroupAsync(int groupId, CancellationToken cancellationToken);

    /// <summary>
    /// Batch counterpart of DeleteGroupAsync, taking a list of group ids.
    /// </summary>
    Task DeleteManyGroupsAsync(List<int> groupIds, CancellationToken cancellationToken);

    Task<List<IPropertyDefinitionGroup>> GetAllInCatalogAsync(CancellationToken cancellationToken = default);

    Task<List<IPropertyDefinitionGroup>> GetByGroupAsync(int propertyDefinitionGroupId, CancellationToken cancellationToken);

    Task<IPropertyDefinitionGroup> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    Task<IPropertyDefinitionGroup> UpdateGroupAsync(IUpdatePropertyDefinitionGroupRequest request, CancellationToken cancellationToken);
}
