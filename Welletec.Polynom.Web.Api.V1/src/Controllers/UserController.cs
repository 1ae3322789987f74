/*
 * Manages users over HTTP POST: creating, reading, updating and deleting them, attaching and
 * detaching roles and positions, changing passwords and storing photos. Every action awaits GetApi
 * and then calls one method of the user data service; actions declared as plain Task return no
 * body when they succeed.
 */
using Asp.Versioning;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.AspNetCore;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.V1.Controllers;

/// <summary>
/// The storage's users.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class UserController : WebApiControllerBase
{
    public UserController(IPolynomAuthorizationService polynomAuthorizationService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
    }

    [HttpPost("AddPosition")]
    public async Task AddPosition(IAddPositionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Adding uses Identifier and PositionIdentifier, while RemovePosition reads UserId and
        // PositionId, so the two request types name the same pair differently.
        await api.GetUserDataService().AddPositionAsync(request.Identifier, request.PositionIdentifier, cancellationToken);
    }

    [HttpPost("AddRole")]
    public async Task AddRole(IAddRoleRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetUserDataService().AddRoleAsync(request.Identifier, request.RoleIdentifier, cancellationToken);
    }

    [HttpPost("ChangePassword")]
    public async Task ChangePassword(IChangePasswordRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The password is forwarded as sent; this action does not check it.
        await api.GetUserDataService().ChangePasswordAsync(request.Identifier, request.Password, cancellationToken);
    }

    [HttpPost("Create")]
    public async Task<IUser> Create(ICreateUserRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The created user comes back as a full IUser built from only Login and Password.
        return await api.GetUserDataService().CreateAsync(request.Login, request.Password, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetUserDataService().DeleteAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("GetAll")]
    public async Task<IPaginatedList<IUserBaseInfo>> GetAll(IAllUsersRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The list holds IUserBaseInfo entries, a lighter shape than the IUser returned by GetById
        // and GetByUid.
        return await api.GetUserDataService().GetAllAsync(request.FilterString, request.PageNumber, request.PageSize, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IUser> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // A lookup by id needs both ObjectId and TypeId, while GetByUid needs only the single Id.
        return await api.GetUserDataService().GetByIdAsync(request.ObjectId, request.TypeId, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IUser> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetUserDataService().GetByUidAsync(request.Id, cancellationToken);
    }

    /// <summary>
    /// The client reads the photo as the raw body.
    /// </summary>
    [DownloadFile]
    [HttpPost("GetPhoto")]
    public async Task<FileContentResult> GetPhoto(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The bytes are wrapped with a generic binary content type and no file name, so File adds
        // no download file name to the response.
        return File(await api.GetUserDataService().GetPhotoAsync(request.ObjectId, cancellationToken), "application/octet-stream");
    }

    [HttpPost("RemovePhoto")]
    public async Task RemovePhoto(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetUserDataService().RemovePhotoAsync(request.ObjectId, cancellationToken);
    }

    [HttpPost("RemovePosition")]
    public async Task RemovePosition(IRemovePositionRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetUserDataService().RemovePositionAsync(request.UserId, request.PositionId, cancellationToken);
    }

    [HttpPost("RemoveRole")]
    public async Task RemoveRole(IRemoveRoleRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetUserDataService().RemoveRoleAsync(request.UserId, request.RoleId, cancellationToken);
    }

    /// <summary>
    /// The client sends the user's id in the query and the photo as the form's "file".
    /// </summary>
    [HttpPost("SetPhoto")]
    [Consumes("multipart/form-data")]
    public async Task SetPhoto([FromQuery] ISetPhotoUserRequest request, IFormFile file, CancellationToken cancellationToken)
    {
        // The whole upload is buffered in memory before the api is fetched; the copy uses the
        // request's token, so a cancelled upload stops before any service call.
        using var stream = new MemoryStream();
        await file.CopyToAsync(stream, cancellationToken);
        var api = await GetApi(cancellationToken);
        // ToArray copies the buffered bytes out, so the array stays valid after the using
        // declaration disposes the stream when the method ends.
        await api.GetUserDataService().SetPhotoAsync(request.UserId, stream.ToArray(), cancellationToken);
    }

    [HttpPost("Update")]
    public async Task<IUser> Update(IUpdateUserRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // The ten values go by position, so their order must match UpdateAsync's parameters
        // exactly; a swap between two arguments of the same type would still compile.
        return await api.GetUserDataService().UpdateAsync(request.Identifier, request.FirstName, request.Patronymic, request.LastName, request.Email,
            request.Im, request.Phone, request.AdditionalInfo, request.Web, request.IsAdministrator, cancellationToken);
    }
}
