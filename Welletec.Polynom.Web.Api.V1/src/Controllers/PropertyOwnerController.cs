/*
 * Reads and writes the properties held by a property owner by forwarding each POST action to the
 * property owner data service. This covers plain, formula, linked and table values, owned
 * concepts, binary content and tile images. Every action awaits GetApi with the request's
 * cancellation token and then makes a single service call, in most cases passing the whole request
 * object through. Two actions take their input differently: GetByLocation binds a raw string body
 * under application/xml, and UploadBinaryPropertyValue reads a multipart file and hands its stream
 * on. No state is kept between calls.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The properties and their values of a property owner (an element, a group, a document...).
/// </summary>
[ApiVersion("1")]
[Authorize]
public class PropertyOwnerController : WebApiControllerBase
{
    public PropertyOwnerController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddManyOwnConcepts")]
    public async Task AddManyOwnConcepts(IAddManyToRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Concepts and properties are added through separate service calls that take the same
        // IAddManyToRequest shape, so one request type serves both routes.
        await api.GetPropertyOwnerDataService().AddManyOwnConceptsAsync(request, cancellationToken);
    }

    [HttpPost("AddManyOwnProperties")]
    public async Task AddManyOwnProperties(IAddManyToRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().AddManyOwnPropertiesAsync(request, cancellationToken);
    }

    [HttpPost("AddTablePropertyRow")]
    public async Task AddTablePropertyRow(IAddTablePropertyRowRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The route is named AddTablePropertyRow but forwards to AddTableRowAsync. The remove and
        // replace row actions below follow the same pairing.
        await api.GetPropertyOwnerDataService().AddTableRowAsync(request, cancellationToken);
    }

    [HttpPost("GetBinaryPropertyValue")]
    public async Task<string> GetBinaryPropertyValue(IGetPropertyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the string from GetBinaryContentFileNameAsync, so the response body is that
        // string and not a stream of content.
        return await api.GetPropertyOwnerDataService().GetBinaryContentFileNameAsync(request, cancellationToken);
    }

    [HttpPost("GetByGroup")]
    public async Task<IGetPropertiesByGroupResponse> GetByGroup(IGetPropertiesByGroupRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Takes a group-scoped request and returns its own response type rather than
        // IPropertyOwnerResponse.
        return await api.GetPropertyOwnerDataService().GetByGroupAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IPropertyOwnerResponse> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetById, GetByLocation and GetByUid all return IPropertyOwnerResponse and differ only in
        // how the owner is identified.
        return await api.GetPropertyOwnerDataService().GetByIdAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the location as the plain body.
    /// </summary>
    [HttpPost("GetByLocation")]
    [Consumes("application/xml")]
    public async Task<IPropertyOwnerResponse> GetByLocation([FromBody] string location, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Consumes limits this action to application/xml bodies, so a request with another
        // Content-Type is rejected with 415 before the action runs. The bound string goes to the
        // service as it is.
        return await api.GetPropertyOwnerDataService().GetByLocationAsync(location, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IPropertyOwnerResponse> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike the catalogue and definition controllers, the whole uid request is passed here,
        // not only its Id.
        return await api.GetPropertyOwnerDataService().GetByUidAsync(request, cancellationToken);
    }

    [HttpPost("GetLinkedPropertyPreview")]
    public async Task<IPropertyValueContainer> GetLinkedPropertyPreview(IGetLinkedPropertyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Only returns a value container. SetLinkedPropertyValues is the separate route that sends
        // linked values to the service.
        return await api.GetPropertyOwnerDataService().GetLinkedPropertyPreviewAsync(request, cancellationToken);
    }

    [HttpPost("GetProperties")]
    public async Task<IPropertyOwnerResponse> GetProperties(IGetPropertiesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetPropertyOwnerDataService().GetPropertiesAsync(request, cancellationToken);
    }

    [HttpPost("GetProperty")]
    public async Task<IPropertyResponse> GetProperty(IGetPropertyRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // GetProperty returns IPropertyResponse while GetProperties returns
        // IPropertyOwnerResponse, and both pass their request through whole.
        return await api.GetPropertyOwnerDataService().GetPropertyAsync(request, cancellationToken);
    }

    [HttpPost("GetTileImage")]
    public async Task<string> GetTileImage(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The service method has no Async suffix but is still awaited, and its string result
        // becomes the response body.
        return await api.GetPropertyOwnerDataService().GetTileImage(request, cancellationToken);
    }

    [HttpPost("Realizes")]
    public async Task Realizes(IRealizesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Realizes is awaited in the same way, although its name also lacks the Async suffix, and
        // the action returns nothing.
        await api.GetPropertyOwnerDataService().Realizes(request, cancellationToken);
    }

    [HttpPost("ReevaluateElementFormulas")]
    public async Task<IPropertyOwnerResponse> ReevaluateElementFormulas(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns the IPropertyOwnerResponse from the service, while ReevaluateGroupFormulas below
        // returns nothing.
        return await api.GetPropertyOwnerDataService().ReevaluateElementFormulasAsync(request, cancellationToken);
    }

    [HttpPost("ReevaluateGroupFormulas")]
    public async Task ReevaluateGroupFormulas(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().ReevaluateGroupFormulasAsync(request, cancellationToken);
    }

    [HttpPost("RemoveManyOwnConcepts")]
    public async Task RemoveManyOwnConcepts(IRemoveManyOwnConceptsRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The two remove-many actions take separate request types, unlike the add-many pair, which
        // share IAddManyToRequest.
        await api.GetPropertyOwnerDataService().RemoveManyOwnConceptsAsync(request, cancellationToken);
    }

    [HttpPost("RemoveManyOwnProperties")]
    public async Task RemoveManyOwnProperties(IRemoveManyOwnPropertiesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().RemoveManyOwnPropertiesAsync(request, cancellationToken);
    }

    [HttpPost("RemoveTablePropertyRow")]
    public async Task RemoveTablePropertyRow(IRemoveTablePropertyRowRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().RemoveTableRowAsync(request, cancellationToken);
    }

    [HttpPost("ReplaceTablePropertyRow")]
    public async Task ReplaceTablePropertyRow(IReplaceTablePropertyRowRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Replace is a single service call here, not RemoveTableRowAsync followed by
        // AddTableRowAsync.
        await api.GetPropertyOwnerDataService().ReplaceTableRowAsync(request, cancellationToken);
    }

    [HttpPost("SetExternalFormula")]
    public async Task<IPropertyResponse> SetExternalFormula(ISetExternalFormulaRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Unlike SetFormulaPropertyValues, this setter returns a value: the IPropertyResponse from
        // SetExternalFormulaAsync.
        return await api.GetPropertyOwnerDataService().SetExternalFormulaAsync(request, cancellationToken);
    }

    [HttpPost("SetFormulaPropertyValues")]
    public async Task SetFormulaPropertyValues(ISetFormulaPropertyValueRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().SetFormulaPropertyValuesAsync(request, cancellationToken);
    }

    [HttpPost("SetLinkedPropertyValues")]
    public async Task SetLinkedPropertyValues(ISetLinkedPropertyValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().SetLinkedPropertyValuesAsync(request, cancellationToken);
    }

    [HttpPost("SetPropertyValues")]
    public async Task<ISetPropertyValuesResponse> SetPropertyValues(ISetPropertyValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Among the Set*PropertyValues actions, only this one returns a response,
        // ISetPropertyValuesResponse, and it is passed back unchanged.
        return await api.GetPropertyOwnerDataService().SetPropertyValuesAsync(request, cancellationToken);
    }

    [HttpPost("SetTablePropertyValues")]
    public async Task SetTablePropertyValues(ISetTablePropertyValuesRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetPropertyOwnerDataService().SetTablePropertyValuesAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the file as the form field "file"; the answer is the name it is kept under.
    /// </summary>
    [HttpPost("UploadBinaryPropertyValue")]
    [Consumes("multipart/form-data")]
    public async Task<string> UploadBinaryPropertyValue(IFormFile file, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The form field must be named file to bind to this parameter. If it is missing, file is
        // null and OpenReadStream throws before the service is called. The opened stream is handed
        // to the service as it is.
        return await api.GetPropertyOwnerDataService().UploadBinaryPropertyValueAsync(file.OpenReadStream(), cancellationToken);
    }
}
