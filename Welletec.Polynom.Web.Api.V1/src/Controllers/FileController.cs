/*
 * Handles the files of documents and tickets, plus a store for temporary content, through
 * versioned POST actions that need an authorized caller. Most actions await GetApi and forward to
 * its file data service. Upload and Download use the injected file manager instead, which hands
 * out a name for stored bytes and later returns a stream for that name. A client therefore uploads
 * first, keeps the returned name and reads the content back through Download.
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
/// The files of documents and tickets, and the uploaded and downloaded contents the server keeps
/// under their temporary names.
/// </summary>
[ApiVersion("1")]
[Authorize]
public class FileController : WebApiControllerBase
{
    /// <summary>
    /// The store behind Upload and Download, taken from dependency injection and used by no other
    /// action here.
    /// </summary>
    private readonly IFileManagerService _fileManagerService;

    public FileController(IPolynomAuthorizationService polynomAuthorizationService, IFileManagerService fileManagerService, IServiceProvider services)
        : base(polynomAuthorizationService, services)
    {
        _fileManagerService = fileManagerService;
    }

    [HttpPost("AddToDocument")]
    public async Task AddToDocument(IAddToDocumentRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFileDataService().AddToDocumentAsync(request, cancellationToken);
    }

    [HttpPost("AddToTicket")]
    public async Task AddToTicket(IAddToTicketRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFileDataService().AddToTicketAsync(request, cancellationToken);
    }

    [HttpPost("Delete")]
    public async Task Delete(IDeleteRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFileDataService().DeleteAsync(request, cancellationToken);
    }

    /// <summary>
    /// The content kept under the temporary name, as a byte stream.
    /// </summary>
    [HttpPost("Download")]
    public async Task<FileStreamResult> Download(IDownloadFileRequest request, CancellationToken cancellationToken)
    {
        // The result is discarded, but the await still runs first, so if GetApi throws, the file
        // manager is never asked for the stream.
        await GetApi(cancellationToken);
        // The file name from the request reaches the file manager as it stands; FileStreamResult
        // writes the stream to the response and disposes it afterwards, so it is not closed here.
        return File(await _fileManagerService.GetStreamAsync(request.FileName, cancellationToken), "application/octet-stream");
    }

    [HttpPost("GetByDocument")]
    public async Task<List<IFile>> GetByDocument(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFileDataService().GetByDocumentAsync(request, cancellationToken);
    }

    [HttpPost("GetById")]
    public async Task<IFile> GetById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFileDataService().GetByIdAsync(request, cancellationToken);
    }

    [HttpPost("GetByTicket")]
    public async Task<List<IFile>> GetByTicket(IIdentifierRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFileDataService().GetByTicketAsync(request, cancellationToken);
    }

    [HttpPost("GetByUid")]
    public async Task<IFile> GetByUid(IGetByUidRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        return await api.GetFileDataService().GetByUidAsync(request, cancellationToken);
    }

    [HttpPost("GetNameById")]
    public async Task<string> GetNameById(IGetByIdRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        // Returns only the name as a string rather than the whole file entry that GetById gives.
        return await api.GetFileDataService().GetNameByIdAsync(request, cancellationToken);
    }

    [HttpPost("Rename")]
    public async Task Rename(IRenameFileRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFileDataService().RenameAsync(request, cancellationToken);
    }

    [HttpPost("Replace")]
    public async Task Replace(IReplaceRequest request, CancellationToken cancellationToken)
    {
        var api = await GetApi(cancellationToken);
        await api.GetFileDataService().ReplaceAsync(request, cancellationToken);
    }

    /// <summary>
    /// The client sends the content as the form part "file"; the answer is the temporary name the
    /// content is kept under.
    /// </summary>
    [HttpPost("Upload")]
    [Consumes("multipart/form-data")]
    public async Task<string> Upload(IFormFile file, CancellationToken cancellationToken)
    {
        // Awaited before the copy, the reverse of the favourites import, so a failing GetApi stops
        // the request before any bytes are read.
        await GetApi(cancellationToken);
        using var content = new MemoryStream();
        // The entire upload is buffered in memory and then copied once more by ToArray, so a
        // 3-byte upload reaches AddAsync as a 3-byte array. A request without a "file" part leaves
        // the parameter null, and this call then throws.
        await file.CopyToAsync(content, cancellationToken);
        return await _fileManagerService.AddAsync(content.ToArray(), cancellationToken);
    }
}
