/*
 * Wraps the favorites-catalog endpoints. Each method POSTs to a fixed path under the HttpClient's
 * base address, throws on a non-success status, and then decodes the reply. Get, GetById, GetByUid
 * and Import decode JSON with PolynomJsonOptions, while Export returns raw bytes plus a file name
 * from the Content-Disposition header. The byte array Import wraps its data in a stream and
 * delegates to the stream Import, which uploads it as multipart form data.
 */
using System.Net.Http.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Services;

/// <summary>
/// ApiClient для группы методов FavoritesCatalog
/// </summary>
public class FavoritesCatalogApiClient : IDisposable
{
	private readonly HttpClient _httpClient;

	public FavoritesCatalogApiClient(HttpClient httpClient)
	{
		_httpClient = httpClient;
	}

	public void Dispose()
	{
		// Also disposes the HttpClient given to the constructor.
		_httpClient?.Dispose();
	}

	/// <summary>Экспорт избранного</summary>
	public async Task<DownloadFileResponse> Export(CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-catalog/export",
		};

		// Posts with no content at all, so neither a body nor a Content-Type is sent, unlike Get,
		// which sends {}.
		var response = await _httpClient.PostAsync(builder.Uri, null, cancellationToken);
		response.EnsureSuccessStatusCode();

		// The whole exported file is buffered in memory.
		var content = await response.Content.ReadAsByteArrayAsync(cancellationToken);
		// The RFC 5987 filename* value, which the header parser decodes, takes precedence over
		// plain filename. Either value may be absent, as may the header itself.
		var fileName = response.Content.Headers.ContentDisposition?.FileNameStar ?? response.Content.Headers.ContentDisposition?.FileName;

		// For a header of attachment; filename="fav.json", FileName comes back as "fav.json" with
		// its quotes, which are trimmed here to fav.json. A missing or blank name gives null.
		return new DownloadFileResponse
		{
			Content = content,
			FileName = string.IsNullOrWhiteSpace(fileName) ? null : fileName.Trim('"'),
		};
	}

	/// <summary>Получение избранного</summary>
	public async Task<IFavoritesCatalog> Get(CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-catalog/get",
		};

		var requestContent = JsonContent.Create(new { }, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IFavoritesCatalog>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение избранного по идентификатору</summary>
	public async Task<IFavoritesCatalog> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-catalog/get-by-id",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IFavoritesCatalog>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Получение избранного по uid</summary>
	public async Task<IFavoritesCatalog> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-catalog/get-by-uid",
		};

		var requestContent = JsonContent.Create(request, options: PolynomJsonOptions.Options);
		var response = await _httpClient.PostAsync(builder.Uri, requestContent, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IFavoritesCatalog>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Импортировать избранное</summary>
	/// <param name="file">Stream файла</param>
	public async Task<IImportFavoritesResponse> Import(Stream file, CancellationToken cancellationToken = default)
	{
		var builder = new UriBuilder(_httpClient.BaseAddress!)
		{
			Path = "api/v1/favorites-catalog/import",
		};

		using var formData = new MultipartFormDataContent();
		// StreamContent sends from the stream's current position. Disposing it at method end also
		// disposes the caller's stream, so that stream cannot be reused after Import.
		using var fileStreamContent = new StreamContent(file);
		// Adds the content as a single part whose form field name and file name are both file.
		formData.Add(fileStreamContent, "file", "file");
		var response = await _httpClient.PostAsync(builder.Uri, formData, cancellationToken);
		response.EnsureSuccessStatusCode();

		return await response.Content.ReadFromJsonAsync<IImportFavoritesResponse>(PolynomJsonOptions.Options, cancellationToken);
	}

	/// <summary>Импортировать избранное</summary>
	/// <param name="file">Содержимое файла</param>
	public async Task<IImportFavoritesResponse> Import(byte[] file, CancellationToken cancellationToken = default)
	{
		using var stream = new MemoryStream(file);
		// Awaited rather than returning the task directly, so the using scope keeps the
		// MemoryStream open until the upload completes. The MemoryStream constructor throws on a
		// null array.
		return await Import(stream, cancellationToken);
	}
}
