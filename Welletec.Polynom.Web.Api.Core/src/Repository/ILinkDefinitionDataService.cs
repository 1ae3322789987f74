/*
 * Declares the editing and lookup of link definitions: creating definitions and definition groups,
 * comparing condition definitions and their property qualifiers, deleting and removing them, and
 * lookups by code, absolute code, uid, definition end and path. Some members take raw ids, names
 * and strings instead of request objects. Only GetByAbsoluteCodeAsync requires a token.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The link definition data service of one user's API context.
/// </summary>
public interface ILinkDefinitionDataService : IBaseDataService<ILinkDefinition>
{
    /// <summary>
    /// Property qualifiers are added and removed by the integer id of a comparing condition
    /// definition end plus the identifier of the qualifier.
    /// </summary>
    Task<ISearchPropertyQualifier> AddPropertyQualifierAsync(int comparingConditionDefinitionEndId, IIdentifiableObject propertyQualifierIdentifier, CancellationToken cancellationToken = default);

    Task<bool> CheckElementExistInScopeAsync(ICheckElementExistInScopeRequest request, CancellationToken cancellationToken = default);

    Task<IComparingConditionDefinition> CreateComparingConditionDefinitionAsync(IIdentifiableObject linkDefinition, string name, CancellationToken cancellationToken = default);

    /// <summary>
    /// CreateLinkDefGroupAsync returns the new group as an IClassifiableObject, not as a dedicated
    /// group type.
    /// </summary>
    Task<IClassifiableObject> CreateLinkDefGroupAsync(string name, IIdentifiableObject parentLinkDefGroup, CancellationToken cancellationToken = default);

    /// <summary>
    /// A new definition is given separate names for its source and destination sides, plus a parent
    /// group.
    /// </summary>
    Task<ILinkDefinition> CreateLinkDefinitionAsync(string sourceName, string destinationName, IIdentifiableObject parentLinkDefGroup, CancellationToken cancellationToken = default);

    Task RemoveComparingConditionDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task DeleteLinkDefinitionAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<ILinkDefinition> GetByAbsoluteCodeAsync(IGetByAbsoluteCodeRequest request, CancellationToken cancellationToken);

    Task<ILinkDefinition> GetByCodeAsync(string code, CancellationToken cancellationToken = default);

    Task<ILinkDefinition> GetByLinkDefinitionEndAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<ILinkDefinition> GetByUidAsync(string uid, CancellationToken cancellationToken = default);

    /// <summary>
    /// Lookup by code comes in two forms: GetByCodeAsync returns the definition, and this call
    /// returns named compatibility conditions.
    /// </summary>
    Task<List<INamedObject>> GetCompabilityConditionsByCodeAsync(string code, CancellationToken cancellationToken = default);

    Task<List<ICompareOperationMetadata>> GetCompareOperationsMetadataAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<IComparingConditionDefinition>> GetComparingConditionDefinitionsAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task<List<INamedObject>> GetLinkDefinitionPathAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task RemovePropertyQualifierAsync(int comparingConditionDefinitionEndId, IIdentifiableObject propertyQualifierIdentifier, CancellationToken cancellationToken = default);

    /// <summary>
    /// Editing takes the condition, its name and code, a mandatory flag, and integer operation and
    /// options values, and returns an IComparingConditionDefinition.
    /// </summary>
    Task<IComparingConditionDefinition> EditComparingConditionDefinitionAsync(IIdentifiableObject comparingConditionDefinition, string name, string code, bool isMandatory, int operation, int options, CancellationToken cancellationToken = default);
}
