/*
 * Wraps the user endpoints of a web API as async methods over one caller-supplied HttpClient. Most
 * methods build an absolute URI from the client's BaseAddress plus a fixed api/v1/user path, POST
 * the request serialized with PolynomJsonOptions.Options, and let EnsureSuccessStatusCode turn any
 * non-success status into an HttpRequestException. Methods that return data deserialize the body
 * with the same options. GetPhoto instead reads raw bytes and the Content-Disposition file name,
 * and SetPhoto sends multipart form data with the user id in the query string. The HttpClient is
 * the only state, and its lifetime is tied to this object.
 */
#nullable enable
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services
{
    public class UserApiClient : IDisposable
    {
        /// <summary>
        /// Every request goes through this client, so it must have BaseAddress set. Each URI is
        /// built from BaseAddress, and a null base makes the UriBuilder constructor throw before
        /// anything is sent.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Stores the client as given, without checks. A null argument only fails on the first
        /// request, when BaseAddress is read.
        /// </summary>
        public UserApiClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }
        /// <summary>
        /// Disposes the injected HttpClient, so this object owns it. Any other holder of the same
        /// HttpClient cannot use it after this runs. The null check only matters if the constructor
        /// received null.
        /// </summary>
        public void Dispose()
        {
            _httpClient?.Dispose();
        }

        public async Task AddPosition(IAddPositionRequest request, CancellationToken cancellationToken = default)
        {
            // Assigning Path replaces whatever path BaseAddress carries, so a base that ends in a
            // virtual directory loses that segment. The scheme, host, port and query of the base
            // are kept. Every method below builds its URI the same way.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/add-position"
            };

            // POST is used even for reads. The body is the request serialized with
            // PolynomJsonOptions.Options, the same options used to read responses.
            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            // Throws HttpRequestException for any status outside 200-299, so a completed task
            // means the server accepted the call. The body of a failed response is not read.
            response.EnsureSuccessStatusCode();
        }

        public async Task AddRole(IAddRoleRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/add-role"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task ChangePassword(IChangePasswordRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/change-password"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task<IUser> Create(ICreateUserRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/create"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            // Deserializes the body with the same options as the request. A JSON null body yields
            // null despite the non-nullable return type.
            return await response.Content.ReadFromJsonAsync<IUser>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/delete"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task<IPaginatedList<IUserBaseInfo>> GetAll(IAllUsersRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/get-all"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            // The whole page is deserialized in one call with the shared options. Any paging
            // values sent in the request are not checked here.
            return await response.Content.ReadFromJsonAsync<IPaginatedList<IUserBaseInfo>>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IUser> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/get-by-id"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IUser>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<IUser> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/get-by-uid"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            return await response.Content.ReadFromJsonAsync<IUser>(Json.PolynomJsonOptions.Options, cancellationToken);
        }

        public async Task<DownloadFileResponse> GetPhoto(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/get-photo"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            // Reads the entire response body as the photo. No content type check is made, so
            // whatever bytes the server returns are passed through.
            var photoBytes = await response.Content.ReadAsByteArrayAsync(cancellationToken);

            // Prefers the RFC 5987 filename* value, which can carry non-ASCII names, and falls
            // back to the plain filename value. Both are null when the Content-Disposition header
            // is absent.
            var fileName = response.Content.Headers.ContentDisposition?.FileNameStar ?? response.Content.Headers.ContentDisposition?.FileName;

            // A blank name becomes null, and surrounding quotes are stripped. For example, a
            // FileName of "avatar.png" in quotes becomes avatar.png, while quotes inside the name
            // are left as they are.
            return new DownloadFileResponse { Content = photoBytes, FileName = string.IsNullOrWhiteSpace(fileName) ? null : fileName.Trim('"') };
        }

        public async Task RemovePhoto(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/remove-photo"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task RemovePosition(IRemovePositionRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/remove-position"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        public async Task RemoveRole(IRemoveRoleRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/remove-role"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Sends the photo as multipart/form-data with one part named file, whose file name is also
        /// file. The stream is read from its current position. Disposing fileStreamContent at the
        /// end also disposes the caller's stream, so the stream cannot be reused after this call.
        /// </summary>
        public async Task SetPhoto(Stream file, ISetPhotoUserRequest request, CancellationToken cancellationToken = default)
        {
            // Only UserId is taken from the request. It is sent as the userId query value,
            // formatted by string interpolation, while the form body carries just the file.
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/set-photo",
                Query = $"userId={request.UserId}"
            };

            using var formData = new MultipartFormDataContent();

            using var fileStreamContent = new StreamContent(file);
            formData.Add(fileStreamContent, "file", "file");

            var response = await _httpClient.PostAsync(uriBuilder.Uri, formData, cancellationToken);
            response.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Wraps the bytes in a MemoryStream and delegates to the stream overload. Awaiting inside
        /// the using keeps the stream alive until the upload finishes.
        /// </summary>
        public async Task SetPhoto(Byte[] file, ISetPhotoUserRequest request, CancellationToken cancellationToken = default)
        {
            using var stream = new MemoryStream(file);
            await SetPhoto(stream, request, cancellationToken);
        }

        public async Task<IUser> Update(IUpdateUserRequest request, CancellationToken cancellationToken = default)
        {
            var uriBuilder = new UriBuilder(_httpClient.BaseAddress!)
            {
                Path = "api/v1/user/update"
            };

            var response = await _httpClient.PostAsync(uriBuilder.Uri, JsonContent.Create(request, options: Json.PolynomJsonOptions.Options), cancellationToken);
            response.EnsureSuccessStatusCode();

            // Returns the user as the server sends it back after the update, deserialized with the
            // shared options; a JSON null body gives null.
            return await response.Content.ReadFromJsonAsync<IUser>(Json.PolynomJsonOptions.Options, cancellationToken);
        }
    }
}
