/*
 * Manages export files on disk for one storage and user. It builds the export directory path,
 * validates file names and resolves cached file listings to existing paths under that directory.
 * It also packs files with their "<name>_DATA" folders into a temporary zip, moves finished job
 * output out of its temporary folder and deletes folders with retries. The directory path is also
 * the key under which the shared ExportDataCache holds the listing that ResolveFilePaths reads.
 * GenerateZipAsync hands ownership of a self-deleting temporary file stream to its caller.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Export.Models.Response;
using Welletec.Polynom.Export.Resources;
using Welletec.Polynom.Web.Api.Plugins.Core;
using Welletec.Polynom.Web.Api.Plugins.Core.Storage;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Export.Services;

/// <summary>
/// Storage for work with data 
/// </summary>
public class ExportFileStorage
{
    /// <summary>
    /// Read by ResolveFilePaths with the export directory path as the key.
    /// </summary>
    private readonly ExportDataCache _exportDataCache;
    private readonly IPluginStoragePathProvider _storagePathProvider;
    /// <summary>
    /// Defaults for DeleteFolder: up to three attempts, with 200 ms pauses after failed ones.
    /// </summary>
    const int numberOfRetries = 3;
    const int retryDelayMs = 200;

    public ExportFileStorage(ExportDataCache exportDataCache, IPluginStoragePathProvider storagePathProvider)
    {
        _exportDataCache = exportDataCache;
        _storagePathProvider = storagePathProvider;
    }

    /// <summary>
    /// Temporary zip file that deletes itself when the stream is disposed, so whoever disposes the
    /// returned stream also removes the file; FileShare.None keeps other handles off it meanwhile.
    /// </summary>
    private sealed class TempZipStream : FileStream
    {
        private readonly string _path;

        public TempZipStream(string path)
            : base(path,
                   FileMode.Create,
                   FileAccess.ReadWrite,
                   FileShare.None,
                   bufferSize: 81920,
                   FileOptions.Asynchronous)
        {
            _path = path;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Runs after the base dispose has closed the handle, so this stream does not block the
            // delete.
            if (File.Exists(_path))
                File.Delete(_path);
        }
    }

    /// <summary>
    /// Generate .zip Archive from files
    /// </summary>
    /// <param name="filePaths"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    public async Task<Stream> GenerateZipAsync(List<string> filePaths, CancellationToken cancellationToken)
    {
        var tempZipPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".zip");
        var fileStream = new TempZipStream(tempZipPath);

        try
        {
            // leaveOpen keeps the stream usable after the archive is disposed, which writes the
            // zip's central directory; without it the returned stream would be closed.
            using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Create, leaveOpen: true))
            {
                foreach (var filePath in filePaths)
                {
                    var entryFileName = Path.GetFileName(filePath);

                    var entry = archive.CreateEntry(entryFileName, CompressionLevel.Fastest);
                    using (var entryStream = entry.Open())
                    using (var sourceStream = File.OpenRead(filePath))
                    {
                        await sourceStream.CopyToAsync(entryStream, cancellationToken);
                    }

                    // Example: /exp/Report.xml gets its folder /exp/Report_DATA packed under
                    // entries starting with Report_DATA/, when that folder exists.
                    var dataFolderName = Path.GetFileNameWithoutExtension(filePath);

                    var directoryPath = Path.Combine(
                        Path.GetDirectoryName(filePath)!,
                        dataFolderName + "_DATA");

                    if (Directory.Exists(directoryPath))
                    {
                        await AddDirectoryToArchiveAsync(
                            archive,
                            directoryPath,
                            dataFolderName + "_DATA",
                            cancellationToken);
                    }
                }
            }

            // Rewound so the caller reads the finished zip from its first byte.
            fileStream.Position = 0;
            return fileStream;
        }
        catch
        {
            // Disposing also deletes the partial zip file before the exception propagates.
            fileStream.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Get parth to export files directory
    /// </summary>
    /// <param name="polynomAuthorizationService"></param>
    /// <param name="session"></param>
    /// <returns></returns>
    public async Task<string> GetExportDataPathAsync(IPluginAuthorizationService polynomAuthorizationService, ISession session, CancellationToken cancellationToken)
    {
        var dataPath = _storagePathProvider.DataPath;
        var storageId = session.SessionDefinition.StorageId.ToString("N");
        var userId = (await polynomAuthorizationService.GetCurrentUserId(cancellationToken)).ToString("N");

        if (string.IsNullOrWhiteSpace(storageId))
            throw new ArgumentException(ExportErrorStrings.StorageIdCannotBeNull, nameof(storageId));

        if (string.IsNullOrWhiteSpace(userId))
            throw new ArgumentException(ExportErrorStrings.UserIdCannotBeNull, nameof(userId));

        // Result: DataPath/ExchangeFiles/<storage id>/<user id>, with both ids as 32 hex digits
        // without hyphens.
        return Path.Combine(dataPath, "ExchangeFiles", storageId, userId);
    }

    /// <summary>
    /// Check for incorrect pattern with file name
    /// </summary>
    /// <param name="ExportFileName"></param>
    /// <returns></returns>
    public string CheckFileName(string ExportFileName)
    {
        if (string.IsNullOrWhiteSpace(ExportFileName))
            throw new ArgumentException(ExportErrorStrings.FileNameCannotBeEmpty, nameof(ExportFileName));

        // Apart from characters the OS forbids, only letters of any script, digits, underscore,
        // dot, space, comma and hyphen pass; 'Report-1.xml' is accepted and 'a+b.xml' is rejected.
        if (ExportFileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 ||
                    Regex.IsMatch(ExportFileName, @"[^\p{L}\d_. ,-]"))
        {
            throw new ArgumentException(ExportErrorStrings.IncorrectFileName, nameof(ExportFileName));
        }

        // Length is checked last, so a long name with bad characters reports the character error;
        // 101 characters fail.
        if (ExportFileName.Length > 100)
        {
            throw new ArgumentException(ExportErrorStrings.FileNameIsTooLong, nameof(ExportFileName));
        }

        return ExportFileName;
    }

    private bool IsInsideRoot(string rootPath, string filePath)
    {
        // A trailing separator is forced so that root /exp does not match /exp2/file; the
        // comparison ignores case.
        var root = Path.GetFullPath(rootPath)
            .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            + Path.DirectorySeparatorChar;

        var file = Path.GetFullPath(filePath);

        return file.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Return array filepaths from folder for 
    /// </summary>
    /// <param name="path"></param>
    /// <param name="objectIds"></param>
    /// <returns></returns>
    public List<string> ResolveFilePaths(string path, List<int?> objectIds)
    {
        // A missing key yields a new empty list from GetData, because the requested type is a
        // List, so this returns an empty result.
        var objectsFound = _exportDataCache.GetData<List<ExportFileListDataResponse>>(path);

        if (objectsFound == null || objectsFound.Count == 0)
            return [];

        // Keeps entries whose ObjectId is requested, drops blank names and joins the rest to the
        // directory. It then keeps only existing files whose full path stays inside the directory,
        // which excludes rooted names and names that climb out with "..".
        var idSet = objectIds.ToHashSet();

        return objectsFound
          .Where(x => idSet.Contains(x.ObjectId))
          .Select(x => x.Name)
          .Where(n => !string.IsNullOrWhiteSpace(n))
          .Select(n => Path.Combine(path, n))
          .Where(p => File.Exists(p) && IsInsideRoot(path, p))
          .ToList();
    }

    /// <summary>
    /// Add file and folder of files to archive
    /// </summary>
    /// <param name="archive"></param>
    /// <param name="directoryPath"></param>
    /// <param name="entryPrefix"></param>
    /// <returns></returns>
    public async Task AddDirectoryToArchiveAsync(ZipArchive archive, string directoryPath, string entryPrefix, CancellationToken cancellationToken)
    {
        // Files of this folder are added first, then each subfolder recursively, and entry names
        // always use '/'. For example, prefix Report_DATA, subfolder img and file a.png give
        // Report_DATA/img/a.png. An empty prefix puts entries at the archive root.
        foreach (var filePath in Directory.GetFiles(directoryPath))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var fileName = Path.GetFileName(filePath);
            var entryName = string.IsNullOrWhiteSpace(entryPrefix)
                ? fileName
                : $"{entryPrefix}/" + fileName;

            var entry = archive.CreateEntry(entryName, CompressionLevel.Fastest);

            using (var entryStream = entry.Open())
            using (var fileStream = File.OpenRead(filePath))
            {
                await fileStream.CopyToAsync(entryStream, cancellationToken);
            }
        }

        foreach (var subDir in Directory.GetDirectories(directoryPath))
        {
            cancellationToken.ThrowIfCancellationRequested();

            var subDirName = Path.GetFileName(subDir);
            var newPrefix = string.IsNullOrWhiteSpace(entryPrefix)
                ? subDirName
                : $"{entryPrefix}/{subDirName}";

            await AddDirectoryToArchiveAsync(archive, subDir, newPrefix, cancellationToken);
        }
    }

    /// <summary>
    /// Move files one level up so they can be seen on polynom exchange page
    /// </summary>
    /// <param name="path"></param>
    public void MoveUpOneLevel(string path)
    {
        // The file moves to its grandparent folder, overwriting any file of the same name, e.g.
        // /exp/Temporary_S/Out.xml becomes /exp/Out.xml. The method throws when no grandparent
        // exists.
        if (File.Exists(path))
        {
            var parent = Directory.GetParent(path)?.Parent ?? throw new InvalidOperationException();
            File.Move(path, Path.Combine(parent.FullName, Path.GetFileName(path)), true);
        }

        // The data folder is moved even when no file was found at path.
        var folderPath = Path.Combine(Path.GetDirectoryName(path) ?? string.Empty, Path.GetFileNameWithoutExtension(path) + "_DATA");

        if (Directory.Exists(folderPath))
        {
            // Trimmed so that GetParent returns the folder that contains the data folder, not the
            // data folder itself.
            folderPath = Path.TrimEndingDirectorySeparator(folderPath);

            var parent = Directory.GetParent(folderPath)?.Parent ?? throw new InvalidOperationException();
            // Directory.Move does not overwrite, so an existing "<name>_DATA" in the target folder
            // is removed first, matching the file overwrite above.
            var targetFolderPath = Path.Combine(parent.FullName, Path.GetFileName(folderPath));
            if (Directory.Exists(targetFolderPath))
                Directory.Delete(targetFolderPath, true);
            Directory.Move(folderPath, targetFolderPath);
        }
    }

    /// <summary>
    /// Delete Folger with files in it
    /// </summary>
    /// <param name="folderPath"></param>
    public void DeleteFolder(string folderPath, int retries = numberOfRetries, int delayMs = retryDelayMs)
    {
        // IO and access errors on every attempt but the last lead to a sleep and a retry. On the
        // last attempt, and for any other exception, the bare catch ends the loop, so this method
        // never throws and may leave the folder in place. A retries value of 0 or less makes no
        // attempt.
        for (int attempt = 0; attempt < retries; attempt++)
        {
            try
            {
                if (Directory.Exists(folderPath))
                    Directory.Delete(folderPath, true);

                break;
            }

            catch (IOException) when (attempt < retries - 1)
            {
                Thread.Sleep(delayMs);
            }
            catch (UnauthorizedAccessException) when (attempt < retries - 1)
            {
                Thread.Sleep(delayMs);
            }
            catch
            {
                break;
            }
        }
    }
}
