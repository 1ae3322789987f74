 /*
  * Exposes the session's files as client models and changes them. Lookups go through
  * Session.Objects and map with FileMapper or ToFile, and a missing object becomes the matching
  * DataNotFoundException. File bodies for adding or replacing are read by temporary file name from
  * the file manager service, which also supplies download file names and sets them. Each change
  * runs inside a session Transaction, and after a body is created or replaced, the download name
  * is set from the same temporary file name within that transaction call.
  */
 namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Files;
 
 using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
 using Welletec.Polynom.Wrapper.FullMdm.Enums;
 using Welletec.Polynom.Web.Api.Client.Interfaces;
 using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;
 using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Requests.Base;
 using Welletec.Polynom.Web.Api.Data.Reflection.Models.Files;
 using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
 using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
 using Welletec.Polynom.Web.Api.Core.Interfaces;
 using Welletec.Polynom.Web.Exceptions;
 using Welletec.Polynom.Web.Tools;
 using Microsoft.Extensions.Logging;
 using IApiFile = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile;
 using IFile = Welletec.Polynom.Web.Api.Client.Interfaces.IFile;
 using IDocument = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDocument;
 using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
 
 /// <summary>
 /// Реализация службы данных файлов.
 /// </summary>
 public class FileDataService
     : BaseDataService<IFile>, IFileDataService
 {
     /// <summary>
     /// Supplies file bodies by temporary file name, and reads and sets download file names for
     /// stored files.
     /// </summary>
     private readonly IFileManagerService _fileManagerService;
 
     /// <summary>
     /// Инициализирует новый экземпляр класса <see cref="FileDataService"/>.
     /// </summary>
     /// <param name="logger">Данные журнала аудита.</param>
     /// <param name="session">Сеанс системы.</param>
     /// <param name="fileManagerService">Служба управления файлами.</param>
     public FileDataService(ILogger<FileDataService> logger, ISession session, IFileManagerService fileManagerService)
         : base(session)
     {
         Logger = logger;
         _fileManagerService = fileManagerService;
     }
 
     /// <inheritdoc />
     public ILogger<FileDataService> Logger { get; }
 
     /// <inheritdoc />
     public override async Task<IFile> GetByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
     {
         var model = await GetByIdentifierAsync<IApiFile>(request, FileMapper.ToFile, cancellationToken);
         return model ?? throw DataNotFoundException.File();
     }
 
     /// <inheritdoc />
     public async Task<IFile> GetByUidAsync(IGetByUidRequest request, CancellationToken cancellationToken = default)
     {
         await Task.CompletedTask;
         // Guid.Parse throws a FormatException for a malformed Id before any lookup takes place.
         var guid = Guid.Parse(request.Id);
         var file = Session.Objects.Get<IApiFile>(guid);
         return file is null ? throw DataNotFoundException.File() : file.ToFile();
     }
 
     /// <inheritdoc />
     public async Task<string> GetContentByNameAsync(string fileName, CancellationToken cancellationToken = default)
     {
         await Task.CompletedTask;
         var fileData = _fileManagerService.GetAsync(fileName, cancellationToken).Result;
         var contentType = MimeTypeTools.GetMimeType(fileData);
         // Returns the content as a data URI whose MIME type is detected from the bytes. For
         // example, content "abc" gives "data:<type>;base64,YWJj".
         return $"data:{contentType};base64,{Convert.ToBase64String(fileData)}";
     }
 
     /// <inheritdoc />
     public async Task<string> GetNameByIdAsync(IGetByIdRequest request, CancellationToken cancellationToken = default)
     {
         // Uses the request's API identifier, unlike GetByUidAsync, which parses a Guid string.
         var apiFile = Session.Objects.Get<IApiFile>(request.ToApiIdentifier());
         if (apiFile is null)
         {
             throw DataNotFoundException.File();
         }
 
         return await _fileManagerService.GetDownloadFileNameAsync(apiFile, cancellationToken);
     }
 
     /// <inheritdoc />
     public async Task<List<IFile>> GetByDocumentAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
     {
         await Task.CompletedTask;
         var apiDocument = Session.Objects.Get<IDocument>(request.ToApiIdentifier());
         if (apiDocument is null)
         {
             throw DataNotFoundException.Document();
         }
 
         // A document whose file list is null or empty gives an empty list rather than an error.
         return apiDocument.Files is null || apiDocument.Files.Count == 0
             ? new List<IFile>()
             : apiDocument.Files.Select(apiFile => apiFile.ToFile()).ToList();
     }
 
     /// <inheritdoc />
     public async Task<List<IFile>> GetByTicketAsync(IIdentifierRequest request, CancellationToken cancellationToken = default)
     {
         await Task.CompletedTask;
         var apiTicket = Session.Objects.Get<ITicket>(request.ToApiIdentifier());
         if (apiTicket is null)
         {
             throw DataNotFoundException.Ticket();
         }
 
         return apiTicket.Files is null || apiTicket.Files.Count == 0
             ? []
             : apiTicket.Files.Select(apiFile => apiFile.ToFile()).ToList();
     }
 
     /// <inheritdoc />
     public async Task AddToTicketAsync(IAddToTicketRequest request, CancellationToken cancellationToken)
     {
         var apiTicket = Session.Objects.Get<ITicket>(request.Ticket.ToApiIdentifier());
         if (apiTicket is null)
         {
             throw DataNotFoundException.Ticket();
         }
 
         // Files cannot be added to Completed or ConditionallyClosed tickets. This check runs
         // before the temporary body is read, so nothing is fetched for a closed ticket.
         if (apiTicket.Status == TicketStatus.Completed || apiTicket.Status == TicketStatus.ConditionallyClosed)
         {
             throw DataNotFoundException.TicketAddFile();
         }
 
         // The body is read before the transaction starts, so a failure to read the temporary file
         // throws before the ticket is touched.
         var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);
         await Transaction(
             Session,
             async () =>
             {
                 var apiFile = apiTicket.CreateFile(request.FileName, fileBody);
                 await _fileManagerService.SetDownloadFileNameAsync(apiFile, request.TemporaryFileName, cancellationToken);
             });
     }
 
     /// <inheritdoc />
     public async Task AddToDocumentAsync(IAddToDocumentRequest request, CancellationToken cancellationToken)
     {
         // Here the body is read before the document lookup, so a bad temporary name fails even
         // when the document is missing.
         var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);
         var apiDocument = Session.Objects.Get<IDocument>(request.Document.ToApiIdentifier());
         if (apiDocument is null)
         {
             throw DataNotFoundException.Document();
         }
 
         await Transaction(
             Session,
             async () =>
             {
                 var apiFile = apiDocument.CreateFile(request.FileName, fileBody);
                 if (apiFile is null)
                 {
                     throw DataNotFoundException.File();
                 }
 
                 // The creation and modification dates are taken from the request and assigned
                 // after CreateFile, inside the same transaction.
                 apiFile.CreationDate = request.CreationDate;
                 apiFile.ModificationDate = request.ModificationDate;
                 await _fileManagerService.SetDownloadFileNameAsync(apiFile, request.TemporaryFileName, cancellationToken);
             });
     }
 
     /// <inheritdoc />
     public async Task RenameAsync(IRenameFileRequest request, CancellationToken cancellationToken)
     {
         await Transaction(
             Session,
             async () =>
             {
                 // Unlike ReplaceAsync and DeleteAsync, this method looks up the file inside the
                 // transaction.
                 var apiFile = Session.Objects.Get<IApiFile>(request.File.ToApiIdentifier());
                 if (apiFile is null)
                 {
                     throw DataNotFoundException.File();
                 }
 
                 _fileManagerService.GetFileHashName(apiFile, cancellationToken);
 
                 // string.Equals is ordinal and case-sensitive, so renaming "a.txt" to "A.txt"
                 // counts as a change, while an identical name leaves the file untouched.
                 if (!apiFile.Name.Equals(request.FileName))
                 {
                     apiFile.Name = request.FileName;
                 }
             });
     }
 
     /// <inheritdoc />
     public async Task ReplaceAsync(IReplaceRequest request, CancellationToken cancellationToken)
     {
         // Both the body and the file are loaded before the transaction, which then only assigns
         // the new body and sets the download name.
         var fileBody = await _fileManagerService.GetAsync(request.TemporaryFileName, cancellationToken);
         var apiFile = Session.Objects.Get<IApiFile>(request.File.ToApiIdentifier());
         if (apiFile is null)
         {
             throw DataNotFoundException.File();
         }
 
         await Transaction(
             Session,
             async () =>
             {
                 apiFile.Body = fileBody;
                 await _fileManagerService.SetDownloadFileNameAsync(apiFile, request.TemporaryFileName, cancellationToken);
             });
     }
 
     /// <inheritdoc />
     public async Task DeleteAsync(IDeleteRequest request, CancellationToken cancellationToken)
     {
         await Task.CompletedTask;
         // The returned task is not awaited; a missing file gets the not-found error before the
         // transaction opens.
         var apiFile = Session.Objects.Get<IApiFile>(request.ToApiIdentifier());
         if (apiFile is null)
         {
             throw DataNotFoundException.File();
         }

         Transaction(
             Session,
             () => { apiFile.Delete(); });
     }
 }
