/*
 * Exposes the platform's file objects to the web layer as converted IFile models. Files can be
 * looked up by id or uid, or through the document or ticket that holds them. Uploaded content is
 * first stored in IFileManagerService under a temporary name. The add and replace methods fetch
 * those bytes, then create or update the file inside Repository.TransactionAsync and record the
 * download name from the same temporary name. Rename and delete look the file up inside the
 * transaction itself, and any lookup that finds nothing throws DataNotFoundException.
 */
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Common;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Files;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.Base;
using Welletec.Polynom.Web.Api.Data.Interfaces.Requests.File;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Files;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;

using Microsoft.Extensions.Logging;

using ApiFile = Welletec.Polynom.Api.IFile;
using IFile = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Files.IFile;

namespace Welletec.Polynom.Web.Api.Data.Sources.Repository.Model.Files
{
    /// <summary>
    /// Репозиторий файлов.
    /// </summary>
    public class FileRepository : BaseRepository<IFile>, IFileRepository
    {
        /// <summary>
        /// Сервис работы с объектами файлов.
        /// </summary>
        private readonly IFileManagerService _fileManagerService;

        /// <summary>
        ///Логгер файлов.
        /// </summary>
        public ILogger<FileRepository> Logger { get; }

        /// <summary>
        /// Инициализирует экземпляр класса <see cref="FileRepository"/>.
        /// </summary>
        /// <param name="logger">Логгер.</param>
        /// <param name="session">Сессия.</param>
        /// <param name="fileManagerService">Сервис для работы с файлами.</param>
        public FileRepository(ILogger<FileRepository> logger, ISession session, IFileManagerService fileManagerService)
            : base(session)
        {
            Logger = logger;
            _fileManagerService = fileManagerService;
        }

        /// <inheritdoc/>
        public override async Task<IFile?> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // A null result from the base lookup becomes DataNotFoundException.File, so this
            // method does not return null.
            var fileData = await GetByIdentifierAsync<ApiFile>(request, apiFile => apiFile.ToFile(), cancellationToken);
            return fileData ?? throw DataNotFoundException.File();
        }

        /// <inheritdoc/>
        public async Task<IFile?> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // request.Id must be a GUID string. Guid.Parse throws otherwise, before the
                // session is queried.
                var uid = Guid.Parse(request.Id);

                var apiFile = Session.Objects.Get<ApiFile>(uid) ?? throw DataNotFoundException.File();

                return apiFile.ToFile();
            }, cancellationToken);
        }

        /// <summary>
        /// Возвращает содержимое файла.
        /// </summary>
        /// <param name="fileName">Имя файла.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Содержимое файла в формате base64.</returns>
        public async Task<string> GetContentByNameAsync(string fileName, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                // Blocks on the service task with .Result inside Run. The same bytes feed both the
                // MIME type detection and the base64 encoding.
                var fileBytes = _fileManagerService.GetAsync(fileName, cancellationToken).Result;
                var mimeType = MimeTypeTools.GetMimeType(fileBytes);
                var base64 = Convert.ToBase64String(fileBytes);
                // Builds a data URI, for example "data:image/png;base64," followed by the encoded
                // bytes when that type is detected. Every three bytes of content become four
                // base64 characters.
                return "data:" + mimeType + ";base64," + base64;
            }, cancellationToken);
        }

        /// <summary>
        /// Возвращает имя файла для скачивания.
        /// </summary>
        /// <param name="request">Запрос с идентификатором.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Имя файла для скачивания.</returns>
        public async Task<string> GetNameByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
        {
            // Unlike the other reads, this lookup runs directly on the caller's thread rather than
            // through Run.
            var file = Session.Objects.Get<ApiFile>(request.ToApiIdentifier()) ?? throw DataNotFoundException.File();

            return await _fileManagerService.GetDownloadFileNameAsync(file, cancellationToken);
        }

        /// <summary>
        /// Возвращает файлы документа.
        /// </summary>
        /// <param name="request">Запрос с идентификатором.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Файлы документа.</returns>
        public async Task<List<IFile>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var document = Session.Objects.Get<IDocument>(request.ToApiIdentifier()) ?? throw DataNotFoundException.Document();

                // A null or empty Files collection returns a new empty list, so callers never
                // receive null.
                return document.Files == null || document.Files.Count == 0
                    ? []
                    : document.Files.Select(apiFile => apiFile.ToFile()).ToList();

            }, cancellationToken);
        }

        /// <summary>
        /// Возвращает файлы среди вложений карточки.
        /// </summary>
        /// <param name="request">Запрос с идентификатором.</param>
        /// <param name="cancellationToken">Токен отмены.</param>
        /// <returns>Файлы карточки.</returns>
        public async Task<List<IFile>> GetByTicketAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
        {
            return await Run(() =>
            {
                var ticket = Session.Objects.Get<ITicket>(request.ToApiIdentifier()) ?? throw DataNotFoundException.Ticket();

                return ticket.Files == null || ticket.Files.Count == 0
                    ? []
                    : ticket.Files.Select(apiFile => apiFile.ToFile()).ToList();

            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task AddToTicketAsync(IAddToTicketRequest request, CancellationToken cancellationToken)
        {
            // The ticket is checked before the stored content is fetched, so an unknown ticket id
            // fails first.
            var apiTicket = Session.Objects.Get<ITicket>(request.Ticket.ToApiIdentifier()) ?? throw DataNotFoundException.Ticket();

            var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);

            await Repository.TransactionAsync(Session, async () =>
            {
                // Creates the file from the stored bytes, then records its download name from the
                // same temporary name, both in one transaction call.
                var apiFile = apiTicket.CreateFile(request.FileName, fileBody);

                await _fileManagerService.SetDownloadFileNameAsync(apiFile, request.TemporaryFileName, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task AddToDocumentAsync(IAddToDocumentRequest request, CancellationToken cancellationToken)
        {
            // Here the stored content is fetched before the document is looked up, the reverse of
            // the order in AddToTicketAsync.
            var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);

            var apiDocument = Session.Objects.Get<IDocument>(request.Document.ToApiIdentifier()) ?? throw DataNotFoundException.Document();

            await Repository.TransactionAsync(Session, async () =>
            {
                // A null from CreateFile is reported as a missing file. Otherwise the request's
                // creation and modification dates are set on the new file.
                var apiFile = apiDocument.CreateFile(request.FileName, fileBody) ?? throw DataNotFoundException.File();

                apiFile.CreationDate = request.CreationDate;
                apiFile.ModificationDate = request.ModificationDate;

                await _fileManagerService.SetDownloadFileNameAsync(apiFile, request.TemporaryFileName, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task RenameAsync(IRenameFileRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                var file = Session.Objects.Get<ApiFile>(request.File.ToApiIdentifier()) ?? throw DataNotFoundException.File();

                // string.Equals compares ordinally and is case-sensitive. A change only in letter
                // case therefore counts as a rename, and an identical name skips the assignment.
                if (!file.Name.Equals(request.FileName))
                {
                    file.Name = request.FileName;
                }
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task ReplaceAsync(IReplaceRequest request, CancellationToken cancellationToken)
        {
            // The new content and the target file are both read before the transaction opens.
            // Inside it, the body is replaced and the download name is recorded again.
            var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);

            var file = Session.Objects.Get<ApiFile>(request.File.ToApiIdentifier()) ?? throw DataNotFoundException.File();

            await Repository.TransactionAsync(Session, async () =>
            {
                file.Body = fileBody;

                await _fileManagerService.SetDownloadFileNameAsync(file, request.TemporaryFileName, cancellationToken);
            }, cancellationToken);
        }

        /// <inheritdoc/>
        public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
        {
            await Repository.TransactionAsync(Session, () =>
            {
                // The lookup sits inside the transaction, so a missing file throws from within it
                // before Delete is called.
                var file = Session.Objects.Get<ApiFile>(request.ToApiIdentifier()) ?? throw DataNotFoundException.File();

                file.Delete();
            }, cancellationToken);
        }
    }
}
