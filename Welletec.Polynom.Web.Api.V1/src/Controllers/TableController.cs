/*
 * Serves the tables of a catalogue node's objects and the column settings behind them. Every
 * action awaits GetApi with the request's cancellation token, gets the table source from the
 * returned api object and hands it the whole request. Nothing is stored between calls. Creating a
 * column definition and setting override settings return an IHierarchicalTableSettings; the reset,
 * inheritance, column and position updates return no body.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The tables of the objects of a catalogue node and their column settings.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class TableController : WebApiControllerBase
{
    public TableController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("CreateTableColumnDefinition")]
    public async Task<IHierarchicalTableSettings> CreateTableColumnDefinition(ICreateTableColumnDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns IHierarchicalTableSettings rather than the new column alone, the same type
        // GetSettings and SetOverrideSettings return.
        return await api.GetTableSource().CreateTableColumnDefinitionAsync(request, cancellationToken);
    }

    [HttpPost("DeleteTableColumnDefinition")]
    public async Task DeleteTableColumnDefinition(IDeleteTableColumnDefinitionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTableSource().DeleteTableColumnDefinitionAsync(request, cancellationToken);
    }

    [HttpPost("GetColumnsInfo")]
    public async Task<IGetColumnsInfoResponse> GetColumnsInfo(IGetColumnsInfoRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTableSource().GetColumnsInfoAsync(request, cancellationToken);
    }

    [HttpPost("GetFilterValues")]
    public async Task<IPropertyValueContainer> GetFilterValues(IGetFilterValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The whole request is handed on, so which values come back is set only by the fields of
        // IGetFilterValuesRequest.
        return await api.GetTableSource().GetFilterValues(request, cancellationToken);
    }

    [HttpPost("GetSettings")]
    public async Task<IHierarchicalTableSettings> GetSettings(IGetTableSettingsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTableSource().GetSettingsAsync(request, cancellationToken);
    }

    [HttpPost("GetTable")]
    public async Task<ITable> GetTable(IGetTableRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The controller adds nothing to the request, so any paging or sorting travels inside
        // IGetTableRequest.
        return await api.GetTableSource().GetTableAsync(request, cancellationToken);
    }

    [HttpPost("ResetSettingsForUser")]
    public async Task ResetSettingsForUser(IResetSettingsForUserRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns nothing, so a caller that needs the resulting layout reads GetSettings or
        // GetColumnsInfo afterwards.
        await api.GetTableSource().ResetUserSettingsAsync(request, cancellationToken);
    }

    [HttpPost("SetInheritanceSettings")]
    public async Task SetInheritanceSettings(ISetInheritanceSettings request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns nothing, unlike SetOverrideSettings, which replies with an
        // IHierarchicalTableSettings.
        await api.GetTableSource().SetTableSettingsInheritanceAsync(request, cancellationToken);
    }

    [HttpPost("SetOverrideSettings")]
    public async Task<IHierarchicalTableSettings> SetOverrideSettings(ISetOverrideSettingRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetTableSource().SetOverrideTableSettingsAsync(request, cancellationToken);
    }

    [HttpPost("UpdateColumnsForUser")]
    public async Task UpdateColumnsForUser(IUpdateColumnsForUserRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTableSource().UpdateColumnsForUserAsync(request, cancellationToken);
    }

    [HttpPost("UpdateMeasureUnitOfColumn")]
    public async Task UpdateMeasureUnitOfColumn(IUpdateMeasureUnitOfColumnRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The request goes whole to UpdateMeasureUnitOfColumnAsync; no value is converted in this
        // controller.
        await api.GetTableSource().UpdateMeasureUnitOfColumnAsync(request, cancellationToken);
    }

    [HttpPost("UpdatePositionOfColumns")]
    public async Task UpdatePositionOfColumns(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // UpdatePositionOfColumns and UpdatePositionOfColumnsForUser take the same
        // IUpdatePositionOfColumnsRequest. The route alone decides which table source method runs,
        // so the same body can be posted to either.
        await api.GetTableSource().UpdatePositionOfColumnsAsync(request, cancellationToken);
    }

    [HttpPost("UpdatePositionOfColumnsForUser")]
    public async Task UpdatePositionOfColumnsForUser(IUpdatePositionOfColumnsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetTableSource().UpdatePositionOfColumnsForUserAsync(request, cancellationToken);
    }
}
