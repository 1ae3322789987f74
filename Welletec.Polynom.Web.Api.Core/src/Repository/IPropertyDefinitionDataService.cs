/*
 * Declares property definition operations on top of the base data service for
 * IPropertyDefinitionWithItems: creation within a group, update, deletion, lookups by code,
 * absolute code, name, uid or group, moving between groups, usage, and editing of columns and
 * items. Most methods require a CancellationToken; only GetByCodeAsync and GetByUidAsync default
 * it.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property definition data service of one user's API context.
/// </summary>
public interface IPropertyDefinitionDataService : IBaseDataService<IPropertyDefinitionWithItems>
{
    Task AddColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken);

    /// <summary>
    /// An item is given as a string and three nullable typed values plus a description;
    /// RemoveItemAsync takes the same values without the description.
    /// </summary>
    Task AddItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, string description, CancellationToken cancellationToken);

    /// <summary>
    /// Creation returns IPropertyDefinition, not the WithItems type of the lookups, and
    /// measureEntityId is nullable.
    /// </summary>
    Task<IPropertyDefinition> CreateAsync(int groupId, IdentifiableObjectType typeId, string name, string description, string code, int? measureEntityId, CancellationToken cancellationToken);

    Task DeleteAsync(IIdentifiableObject propertyDefinitionId, CancellationToken cancellationToken);

    Task<IPropertyDefinition> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken);

    Task<IPropertyDefinitionWithItems> GetByCodeAsync(string code, CancellationToken cancellationToken = default);

    Task<List<IPropertyDefinition>> GetByGroupAsync(int propertyDefinitionGroupId, CancellationToken cancellationToken);

    Task<IPropertyDefinitionWithItems> GetByNameAsync(IGetByNameRequest request, CancellationToken cancellationToken);

    Task<IPropertyDefinitionWithItems> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a bool and is separate from MoveToGroupAsync, so a caller can check before moving.
    /// </summary>
    Task<bool> CanMoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken);

    Task<IPropertyDefinitionUsage> GetPropertyDefinitionUsageAsync(int objectId, IdentifiableObjectType typeId, CancellationToken cancellationToken);

    Task RemoveColumnAsync(IIdentifiableObject identifier, IIdentifiableObject columnIdentifier, CancellationToken cancellationToken);

    Task RemoveItemAsync(IIdentifiableObject identifier, string stringValue, int? integerValue, double? doubleValue, bool? boolValue, CancellationToken cancellationToken);

    Task MoveToGroupAsync(IIdentifiableObject objectIdentifier, int groupId, CancellationToken cancellationToken);

    /// <summary>
    /// Addressed by id plus type, like GetPropertyDefinitionUsageAsync, whereas DeleteAsync takes
    /// an IIdentifiableObject.
    /// </summary>
    Task<IPropertyDefinition> UpdateAsync(int objectId, IdentifiableObjectType typeId, PropertyType? type, string name, string description, string code, int? measureEntityId, CancellationToken cancellationToken);

    Task UpdateColumnAsync(IUpdateColumnRequest request, CancellationToken cancellationToken);
}
