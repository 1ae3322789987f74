using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Export.Interfaces.Request;
using Welletec.Polynom.Export.Models.Response;
using Welletec.Polynom.Export.Resources;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;

namespace Welletec.Polynom.Export.Services;

/// <summary>
/// Lists, creates, downloads and deletes the export files of the current user in the current storage
/// </summary>
public class ExportService
{
    private const string ExportFileExtension = ".xlsx";

    private readonly ExportFileStorage _exportFileStorage;
    private readonly ExportDataCache _exportDataCache;
    private readonly ExportObjectIdGenerator _exportObjectIdGenerator;
    private readonly IWorkerService _workerService;
    private readonly IPolynomApiEventsHub _polynomApiEventsHub;
    private readonly ConcurrentDictionary<Guid, CancellationTokenSource> _runningExports = new();

    public ExportService(ExportFileStorage exportFileStorage, ExportDataCache exportDataCache, ExportObjectIdGenerator exportObjectIdGenerator,
        IWorkerService workerService, IPolynomApiEventsHub polynomApiEventsHub)
    {
        _exportFileStorage = exportFileStorage;
        _exportDataCache = exportDataCache;
        _exportObjectIdGenerator = exportObjectIdGenerator;
        _workerService = workerService;
        _polynomApiEventsHub = polynomApiEventsHub;
    }

    /// <summary>
    /// Lists the export files of the user's folder, newest first, and caches the list under the folder path,
    /// so that later requests find the files by the ids given here
    /// </summary>
    public async Task<List<ExportFileListDataResponse>> GetExportFilesList(IPluginAuthorizationService polynomAuthorizationService, ISession session, CancellationToken cancellationToken)
    {
        var path = await _exportFileStorage.GetExportDataPathAsync(polynomAuthorizationService, session, cancellationToken);
        var result = new List<ExportFileListDataResponse>();
        var usedIds = new HashSet<int>();

        if (Directory.Exists(path))
        {
            foreach (var file in new DirectoryInfo(path).GetFiles().OrderByDescending(x => x.CreationTime))
            {
                result.Add(CreateFileListData(file, usedIds));
            }
        }

        _exportDataCache.SetOrUpdateData(path, result, session);
        return result;
    }

    /// <summary>
    /// Zips the requested files with their data folders
    /// </summary>
    public async Task<Stream> DownloadExportFilesAsync(IDownloadExportFilesRequest request, IPluginAuthorizationService polynomAuthorizationService, ISession session, CancellationToken cancellationToken)
    {
        var path = await _exportFileStorage.GetExportDataPathAsync(polynomAuthorizationService, session, cancellationToken);
        var filePaths = _exportFileStorage.ResolveFilePaths(path, request.ObjectIds);

        if (filePaths.Count == 0)
            throw new NotFoundException();

        return await _exportFileStorage.GenerateZipAsync(filePaths, cancellationToken);
    }

    /// <summary>
    /// Deletes the requested files with their data folders and drops them from the cached list
    /// </summary>
    public async Task DeleteExportFilesAsync(IDeleteExportFilesRequest request, IPluginAuthorizationService polynomAuthorizationService, ISession session, CancellationToken cancellationToken)
    {
        var path = await _exportFileStorage.GetExportDataPathAsync(polynomAuthorizationService, session, cancellationToken);
        var filePaths = _exportFileStorage.ResolveFilePaths(path, request.ObjectIds);

        foreach (var filePath in filePaths)
        {
            File.Delete(filePath);
            _exportFileStorage.DeleteFolder(Path.Combine(path, Path.GetFileNameWithoutExtension(filePath) + "_DATA"));
        }

        var cached = _exportDataCache.GetData<List<ExportFileListDataResponse>>(path);
        cached.RemoveAll(x => request.ObjectIds.Contains(x.ObjectId));
        _exportDataCache.SetOrUpdateData(path, cached, session);
    }

    /// <summary>
    /// Writes the requested objects into a new export file of the user's folder.
    /// One export runs per session at a time; it stops when the request is cancelled or the session cancels it
    /// </summary>
    /// <returns>The new file, or null when the export wrote no file</returns>
    public async Task<ExportFileListDataResponse> CreateExportFilesAsync(ICreateExportFilesRequest request, IPluginAuthorizationService polynomAuthorizationService, ISession session, CancellationToken cancellationToken)
    {
        var path = await _exportFileStorage.GetExportDataPathAsync(polynomAuthorizationService, session, cancellationToken);
        var fileName = _exportFileStorage.CheckFileName(request.ExportFileName);
        if (!fileName.EndsWith(ExportFileExtension, StringComparison.OrdinalIgnoreCase))
            fileName += ExportFileExtension;

        var filePath = Path.Combine(path, fileName);
        if (File.Exists(filePath))
            throw new BadRequestException(ExportErrorStrings.FileAlreadyExists);

        Directory.CreateDirectory(path);

        var selection = request.IdentifiableObjects
            .Select(x => ApiObjectIdentifier.Create(x.ObjectId, (int)x.TypeId))
            .ToList();

        using var cancellation = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        if (!_runningExports.TryAdd(session.Id, cancellation))
            throw new BadRequestException();

        try
        {
            var job = new CreateExportFileJob(session, ref selection, filePath, request.IsExportingLinkedElements, _exportFileStorage);
            // The job's progress goes to the events hub.
            job.ProgressChanged += (_, info) => _polynomApiEventsHub.ExportPrepareProgress(new ProgressData { Progress = info.Progress });

            // The server's worker runs the job; cancelling the request or the session's export cancels the worker.
            using var worker = _workerService.StartJob(job);
            using (cancellation.Token.Register(worker.Cancel))
            {
                // A worker cancelled before its job began ends with its task cancelled.
                try { await Task.Run(() => worker.Wait()); } catch (AggregateException) when (cancellation.IsCancellationRequested) { }
            }

            // The writer reports a cancellation as a failure of its own, so the token tells the two apart.
            if (cancellation.IsCancellationRequested)
                throw new OperationCanceledException(ExportErrorStrings.OperationCancelledByUser);

            if (!job.Result)
                throw new BadRequestException();
        }
        finally
        {
            _runningExports.TryRemove(session.Id, out _);
        }

        if (!File.Exists(filePath))
            return null;

        var cached = _exportDataCache.GetData<List<ExportFileListDataResponse>>(path);
        var created = CreateFileListData(new FileInfo(filePath), cached.Select(x => x.ObjectId).ToHashSet());
        cached.Insert(0, created);
        _exportDataCache.SetOrUpdateData(path, cached, session);

        return created;
    }

    /// <summary>
    /// Cancels the export running for the session, if any
    /// </summary>
    public Task CancelExportFiles(ISession session, CancellationToken cancellationToken)
    {
        if (_runningExports.TryGetValue(session.Id, out var cancellation))
            cancellation.Cancel();

        return Task.CompletedTask;
    }

    private ExportFileListDataResponse CreateFileListData(FileInfo file, HashSet<int> usedIds)
    {
        var objectId = _exportObjectIdGenerator.GenerateUniqueId(usedIds);
        usedIds.Add(objectId);

        return new ExportFileListDataResponse
        {
            ObjectId = objectId,
            Name = file.Name,
            Size = file.Length / (1024.0 * 1024.0),
            Extension = file.Extension,
            Created = file.CreationTime
        };
    }
}
