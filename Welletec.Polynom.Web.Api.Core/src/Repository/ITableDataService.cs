/*
 * Declares table reads, filter values and column information, and the editing of column settings
 * both per user and in hierarchical table settings. Each member takes one request object. Creating
 * a column definition and setting an override return the resulting hierarchical settings; the
 * other updates return nothing.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

/// <summary>
/// The table data service of one user's API context.
/// </summary>
public interface ITableDataService : IDataService
{
    Task<ITable> GetTableAsync(IGetTableRequest request, CancellationToken cancellationToken = default);

    Task<IPropertyValueContainer> GetFilterValues(IGetFilterValuesRequest request, CancellationToken cancellationToken = default);

    Task<IGetColumnsInfoResponse> GetColumnsInfoAsync(IGetColumnsInfoRequest request, CancellationToken cancellationToken = default);

    Task UpdateColumnsForUserAsync(IUpdateColumnsForUserRequest request, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes the same request type as UpdatePositionOfColumnsAsync; the two differ only in the
    /// member called.
    /// </summary>
    Task UpdatePositionOfColumnsForUserAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default);

    Task ResetUserSettingsAsync(IResetSettingsForUserRequest request, CancellationToken cancellationToken = default);

    Task<IHierarchicalTableSettings> GetSettingsAsync(IGetTableSettingsRequest request, CancellationToken cancellationToken = default);

    Task<IHierarchicalTableSettings> CreateTableColumnDefinitionAsync(ICreateTableColumnDefinitionRequest request, CancellationToken cancellationToken = default);

    Task DeleteTableColumnDefinitionAsync(IDeleteTableColumnDefinitionRequest request, CancellationToken cancellationToken = default);

    Task SetTableSettingsInheritanceAsync(ISetInheritanceSettings request, CancellationToken cancellationToken = default);

    Task<IHierarchicalTableSettings> SetOverrideTableSettingsAsync(ISetOverrideSettingRequest request, CancellationToken cancellationToken = default);

    Task UpdatePositionOfColumnsAsync(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken = default);

    Task UpdateMeasureUnitOfColumnAsync(IUpdateMeasureUnitOfColumnRequest request, CancellationToken cancellationToken = default);
}
