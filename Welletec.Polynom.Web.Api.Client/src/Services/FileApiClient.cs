/*
 * Wraps the Polynom Web API file endpoints as typed asynchronous calls over one injected
 * HttpClient. Most operations follow the same sequence: build an absolute URI from the client's
 * BaseAddress and a fixed endpoint path, serialize the request to JSON with the shared
 * PolynomJsonOptions, POST it, and throw on any non-success status. Where a result is expected,
 * the body is then deserialized with the same options. Upload differs: it posts the file as
 * multipart form data rather than JSON, and its byte-array overload delegates to the stream
 * overload. The HttpClient must have BaseAddress set before any call, and it is disposed together
 * with this object.
 */
using System.Net.Http.Json;
using System.Text.Json;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Json;

namespace Welletec.Polynom.Web.Api.Client.Services;

public class FileApiClient : IDisposable
{
    /// <summary>
    /// Once passed in, this client is owned by the instance: Dispose releases it, so an HttpClient
    /// shared with other consumers becomes unusable after this object is disposed.
    /// </summary>
    private readonly HttpClient _httpClient;
    
    public FileApiClient(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }
    
    public void Dispose()
    {
        // The null-conditional call keeps Dispose from throwing when a null HttpClient was passed
        // to the constructor.
        _httpClient?.Dispose();
    }
    
    /// <summary>
    /// Добавляет/обновляет файл в карточке указанного электронного документа
    /// </summary>
    public async Task AddToDocument(IAddToDocumentRequest request, CancellationToken cancellationToken = default)
    {
        // BaseAddress must be set, otherwise UriBuilder's constructor throws
        // ArgumentNullException. Assigning Path replaces any path in BaseAddress rather than
        // appending to it, while scheme, host, port and query are kept; for a base whose path is
        // /app/, the request still goes to /api/v1/file/add-to-document on the same host and port.
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/add-to-document"
        };
        
        // Serialization uses the shared options so that property naming and converters match the
        // rest of the requests this client sends.
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Throws HttpRequestException for any status outside 200–299, so a completed task means
        // the server accepted the change; no response body is read.
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Добавляет/обновляет файл в карточке указанного тикета
    /// </summary>
    public async Task AddToTicket(IAddToTicketRequest request, CancellationToken cancellationToken = default)
    {
        // Same URI rule as AddToDocument: the fixed path replaces any path in BaseAddress.
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/add-to-ticket"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Удаляет файл по идентификатору
    /// </summary>
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/delete"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Получает содержимое файла по его идентификатору
    /// </summary>
    public async Task<Stream> Download(IDownloadFileRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/download"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // On failure this throws before the body is touched, so callers never receive an error
        // response as file content.
        response.EnsureSuccessStatusCode();

        // The caller owns the returned stream, which reads the response body, and should dispose
        // it after reading.
        return await response.Content.ReadAsStreamAsync(cancellationToken);
    }
    
    /// <summary>
    /// Получает список файлов в карточке указанного электронного документа
    /// </summary>
    public async Task<List<IFile>?> GetByDocument(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/get-by-document"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The body is deserialized as a JSON array into IFile items with the shared options; a
        // literal null body yields null rather than an empty list, so callers must check for both.
        return await response.Content.ReadFromJsonAsync<List<IFile>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает объект файла по его идентификатору
    /// </summary>
    public async Task<IFile?> GetById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/get-by-id"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // A literal null body yields null, and malformed JSON makes ReadFromJsonAsync throw
        // JsonException.
        return await response.Content.ReadFromJsonAsync<IFile>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает список файлов в карточке указанного тикета
    /// </summary>
    public async Task<List<IFile>?> GetByTicket(IIdentifierRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/get-by-ticket"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // Same list handling as GetByDocument: a null body gives null, and an empty array gives an
        // empty list.
        return await response.Content.ReadFromJsonAsync<List<IFile>>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает объект файла по его идентификатору внешней системы
    /// </summary>
    public async Task<IFile?> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken = default)
    {
        // Only the endpoint path and request type differ from GetById; the result is read the same
        // way, so a null body still yields null.
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/get-by-uid"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        return await response.Content.ReadFromJsonAsync<IFile>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Получает полное имя файла по его идентификатору
    /// </summary>
    public async Task<string> GetNameById(IGetByIdRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/get-name-by-id"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();

        // The name must arrive as a JSON string literal, whose quotes and escapes are removed by
        // deserialization; a bare unquoted text body fails to parse and throws JsonException.
        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Переименовывает файл
    /// </summary>
    public async Task Rename(IRenameFileRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/rename"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        // Rename returns nothing; success is signalled only by the absence of an exception.
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Заменяет файл в карточке электронного документа
    /// </summary>
    public async Task Replace(IReplaceRequest request, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/replace"
        };
        
        var content = JsonContent.Create(request, options: PolynomJsonOptions.Options);
        
        var response = await _httpClient.PostAsync(builder.Uri, content, cancellationToken);
        response.EnsureSuccessStatusCode();
    }
    
    /// <summary>
    /// Загружает файл на сервер
    /// </summary>
    public async Task<string?> Upload(Stream fileStream, CancellationToken cancellationToken = default)
    {
        var builder = new UriBuilder(_httpClient.BaseAddress!)
        {
            Path = "api/v1/file/upload"
        };

        // Because using var scopes both contents to the whole method, they are disposed only when
        // the method returns, after the response body has been read.
        using var formData = new MultipartFormDataContent();
        using var fileStreamContent = new StreamContent(fileStream);

        // The stream is sent as a single form part whose field name and file name are both "file";
        // no content type is set on the part.
        formData.Add(fileStreamContent, "file", "file");

        // No JSON options apply to this request body; they are used only to read the response.
        var response = await _httpClient.PostAsync(builder.Uri, formData, cancellationToken);
        response.EnsureSuccessStatusCode();
        
        // The server's reply is read as a JSON string; a literal null body returns null.
        return await response.Content.ReadFromJsonAsync<string>(PolynomJsonOptions.Options, cancellationToken);
    }
    
    /// <summary>
    /// Загружает файл на сервер
    /// </summary>
    public async Task<string?> Upload(byte[] fileBytes, CancellationToken cancellationToken = default)
    {
        // The MemoryStream is disposed only after the awaited upload has finished, so the request
        // body is fully sent before the buffer is released. An empty array uploads an empty file
        // part.
        using var stream = new MemoryStream(fileBytes);
        return await Upload(stream, cancellationToken);
    }
}
