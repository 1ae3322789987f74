/*
 * Exposes the export feature as HTTP POST endpoints for listing, creating, downloading, deleting
 * and cancelling export files. Each action runs the same steps in order: CheckAuthorization, then
 * it resolves the API session and throws UnauthorizedException when there is none, then it hands
 * the work to ExportService. The controller keeps no state of its own beyond the injected service
 * and the authorization service.
 */
using Asp.Versioning;
using Welletec.Polynom.Web.Api.Plugins.AspNetCore;
using Microsoft.AspNetCore.Mvc;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Welletec.Polynom.Export.Services;
using Welletec.Polynom.Export.Interfaces.Request;
using Welletec.Polynom.Export.Models.Response;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;

namespace Welletec.Polynom.Export.Controllers
{
    [ApiVersion("1")]
    [Authorize]
    [RequestValidation]
    public class ExportController : WebApiPluginController
    {
        private readonly ExportService _exportService;
        /// <summary>
        /// Holds the same authorization service instance that goes to the base constructor, so
        /// actions can pass it on to ExportService.
        /// </summary>
        protected IPluginAuthorizationService PolynomAuthorizationService { get; set; }

        public ExportController(
            IPluginAuthorizationService authorizationService,
            ExportService exportService,
            IServiceProvider services) : base(authorizationService, services)
        {
            _exportService = exportService;
            PolynomAuthorizationService = authorizationService;
        }

        [HttpPost("GetExportFilesList")]
        public async Task<ActionResult<List<ExportFileListDataResponse>>> GetExportFilesList(CancellationToken cancellationToken)
        {
            // Runs before the session lookup, so the session is fetched only after this check has
            // been made.
            CheckAuthorization();

            // A null session raises UnauthorizedException, so the service never receives a null
            // session.
            var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();
            return new JsonResult(await _exportService.GetExportFilesList(PolynomAuthorizationService, session, cancellationToken));
        }

        [DownloadFile]
        [DownloadFileWithEvents]
        [HttpPost("DownloadExportFiles")]
        public async Task<FileStreamResult> DownloadExportFiles(IDownloadExportFilesRequest request, CancellationToken cancellationToken)
        {
            CheckAuthorization();

            var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();
            var stream = await _exportService.DownloadExportFilesAsync(request, PolynomAuthorizationService, session, cancellationToken);
            // The result always uses the fixed name archive.zip and a generic octet-stream type,
            // whatever files were selected; FileStreamResult disposes the stream once it has been
            // written.
            return File(stream, "application/octet-stream", "archive.zip");
            
        }
        [HttpPost("DeleteExportFiles")]
        public async Task<ActionResult> DeleteExportFiles(IDeleteExportFilesRequest request, CancellationToken cancellationToken)
        {
            CheckAuthorization();

            var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();
            await _exportService.DeleteExportFilesAsync(request, PolynomAuthorizationService, session, cancellationToken);
            return Ok();
        }

        [HttpPost("CreateExportFiles")]
        public async Task<ActionResult<ExportFileListDataResponse>> CreateExportFiles(ICreateExportFilesRequest request, CancellationToken cancellationToken)
        {
            CheckAuthorization();

            var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();
            var res = await _exportService.CreateExportFilesAsync(request, PolynomAuthorizationService, session, cancellationToken);

            // A null result from the service becomes 204 No Content instead of a JSON body holding
            // null.
            if (res == null)
                return NoContent();

            return new JsonResult(res);
        }

        [HttpPost("CancelExportFiles")]
        public async Task<ActionResult> CancelExportFiles(CancellationToken cancellationToken)
        {
            CheckAuthorization();

            var session = await GetPolynomApiSession(cancellationToken) ?? throw new UnauthorizedException();
            // This call passes only the session, without the authorization service or a request
            // body.
            await _exportService.CancelExportFiles(session, cancellationToken);
            return Ok();
        }
    }
}
