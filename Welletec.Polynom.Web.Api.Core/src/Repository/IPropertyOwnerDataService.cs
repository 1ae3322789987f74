/*
 * Declares the operations on property owners and their property values: reading an owner by id,
 * uid or location, reading properties singly, all together or by group, and setting values of
 * plain, formula, linked and table kinds. It also adds and removes own concepts and properties in
 * batches, edits table rows, and re-evaluates formulas for an element or a group. Most calls take
 * a single request object; a file goes in as a Stream through UploadBinaryPropertyValueAsync,
 * which returns a string.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The property owner data service of one user's API context.
/// </summary>
public interface IPropertyOwnerDataService : IDataService
{
    /// <summary>
    /// Among the Set...Values calls, the only one that returns a response; the formula, linked and
    /// table ones return nothing.
    /// </summary>
    Task<ISetPropertyValuesResponse> SetPropertyValuesAsync(ISetPropertyValuesRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Batch adding uses IAddManyToRequest for both concepts and properties, while the remove calls
    /// each have their own request type.
    /// </summary>
    Task AddManyOwnConceptsAsync(IAddManyToRequest request, CancellationToken cancellationToken);

    Task AddManyOwnPropertiesAsync(IAddManyToRequest request, CancellationToken cancellationToken);

    Task AddTableRowAsync(IAddTablePropertyRowRequest request, CancellationToken cancellationToken = default);

    Task<string> GetBinaryContentFileNameAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default);

    Task<IGetPropertiesByGroupResponse> GetByGroupAsync(IGetPropertiesByGroupRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyOwnerResponse> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyOwnerResponse> GetByLocationAsync(string location, CancellationToken cancellationToken = default);

    Task<IPropertyOwnerResponse> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyValueContainer> GetLinkedPropertyPreviewAsync(IGetLinkedPropertyRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyOwnerResponse> GetPropertiesAsync(IGetPropertiesRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyResponse> GetPropertyAsync(IGetPropertyRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// GetTileImage and Realizes lack the Async suffix and require the token, though both return a
    /// Task.
    /// </summary>
    Task<string> GetTileImage(IIdentifierRequest request, CancellationToken cancellationToken);

    Task Realizes(IRealizesRequest request, CancellationToken cancellationToken);

    /// <summary>
    /// Element re-evaluation returns the owner response, while ReevaluateGroupFormulasAsync returns
    /// nothing.
    /// </summary>
    Task<IPropertyOwnerResponse> ReevaluateElementFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task ReevaluateGroupFormulasAsync(IIdentifierRequest request, CancellationToken cancellationToken = default);

    Task RemoveManyOwnConceptsAsync(IRemoveManyOwnConceptsRequest request, CancellationToken cancellationToken);

    Task RemoveManyOwnPropertiesAsync(IRemoveManyOwnPropertiesRequest request, CancellationToken cancellationToken);

    Task RemoveTableRowAsync(IRemoveTablePropertyRowRequest request, CancellationToken cancellationToken = default);

    Task ReplaceTableRowAsync(IReplaceTablePropertyRowRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns IPropertyResponse, the same type GetPropertyAsync returns.
    /// </summary>
    Task<IPropertyResponse> SetExternalFormulaAsync(ISetExternalFormulaRequest request, CancellationToken cancellationToken = default);

    Task SetFormulaPropertyValuesAsync(ISetFormulaPropertyValueRequest request, CancellationToken cancellationToken = default);

    Task SetLinkedPropertyValuesAsync(ISetLinkedPropertyValuesRequest request, CancellationToken cancellationToken = default);

    Task SetTablePropertyValuesAsync(ISetTablePropertyValuesRequest request, CancellationToken cancellationToken = default);

    Task<string> UploadBinaryPropertyValueAsync(Stream file, CancellationToken cancellationToken = default);
}
