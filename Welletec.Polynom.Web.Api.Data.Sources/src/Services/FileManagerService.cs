/*
 * Stores uploaded byte arrays as randomly named files in one directory, returns them as arrays or
 * streams, deletes them by that name, and purges files that have not been accessed for a given
 * time. The directory is resolved once and cached in TargetFilePath. Each read, stream and delete
 * first checks that the resolved path stays inside that directory. Reads, deletes and cleaning
 * take the lock that GetFileLock returns for the file path, then check the file again, because
 * another of these operations may have removed it in the meantime. The blocking file work runs on
 * the thread pool through Task.Run.
 */
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Data.Sources.Extensions;
using Welletec.Polynom.Web.Exceptions;
using Welletec.Polynom.Web.Env;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services
{
    /// <inheritdoc />
    public class FileManagerService : IFileManagerService
    {
        /// <summary>
        /// Доступный физический путь для файлов
        /// </summary>
        private string _targetFilePath;

        /// <inheritdoc />
        public string TargetFilePath => _targetFilePath ??= PathTools.EnsureDirectory(WebServerEnvironment.FilesPath, true);

        public FileManagerService()
        { }

        /// <summary>
        /// Presets the directory, so PathTools.EnsureDirectory and WebServerEnvironment.FilesPath
        /// are not consulted; being internal, it is reachable only from code with internal access.
        /// </summary>
        internal FileManagerService(string targetFilePath)
        {
            _targetFilePath = targetFilePath;
        }

        /// <inheritdoc />
        public async Task<string> AddAsync(byte[] fileContent, CancellationToken cancellationToken = default)
        {
            //Случайное имя файла, расширение не сохраняется
            string trustedFileNameForFileStorage = Path.GetRandomFileName();

            // File.Create overwrites an existing file of the same name, and await using disposes
            // the stream when the method returns, which flushes the written bytes.
            await using FileStream targetStream = File.Create(Path.Combine(TargetFilePath, trustedFileNameForFileStorage));

            //методом записи запоняет хранилище файла массивом байт из сессии
            await targetStream.WriteAsync(fileContent, cancellationToken);

            // The random name is the caller's only handle to the file; GetAsync, GetStreamAsync
            // and DeleteAsync expect it back unchanged.
            return trustedFileNameForFileStorage;
        }

        /// <inheritdoc />
        public async Task<byte[]> GetAsync(string fileName, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                string filePath = Path.Combine(TargetFilePath, fileName);
                // A name that resolves outside the directory, such as '../x', is rejected before
                // any lock is taken and is reported the same way as a missing file.
                if (!IsInTargetDirectory(filePath) || !File.Exists(filePath)) // If the file does not exist then return file not exist exception
                    throw DataNotFoundException.File();

                var fileLock = filePath.GetFileLock();
                // Blocks a pool thread until the lock is free; if cancellation comes during the
                // wait, OperationCanceledException is thrown before the try, so no Release runs
                // for a lock that was never taken.
                fileLock.Wait(cancellationToken);
                try
                {
                    // Checked again because a delete or clean that held the lock may have removed
                    // the file while this call was waiting.
                    if (!File.Exists(filePath)) // If the file does not exist then return file not exist exception
                        throw DataNotFoundException.File();

                    using FileStream reader = new(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    // The buffer is sized from the length at open time; FileShare.ReadWrite lets
                    // others keep writing, and ReadExactly throws EndOfStreamException if the file
                    // shrinks before the buffer fills.
                    var fileData = new byte[reader.Length];
                    reader.ReadExactly(fileData);
                    return fileData;
                }
                finally
                {
                    fileLock.Release();
                }
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task<Stream> GetStreamAsync(string fileName, CancellationToken cancellationToken = default)
        {
            return await Task.Run(() =>
            {
                string filePath = Path.Combine(TargetFilePath, fileName);
                if (!IsInTargetDirectory(filePath) || !File.Exists(filePath))
                    throw DataNotFoundException.File();

                var fileLock = filePath.GetFileLock();
                fileLock.Wait(cancellationToken);
                try
                {
                    if (!File.Exists(filePath))
                        throw DataNotFoundException.File();

                    // The stream outlives the lock, which is released as soon as the file is
                    // opened; the caller owns the returned stream and must dispose it.
                    return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                finally
                {
                    fileLock.Release();
                }
            }, cancellationToken);
        }

        /// <inheritdoc />
        public async Task DeleteAsync(string fileName, CancellationToken cancellationToken = default)
        {
            await Task.Run(() =>
            {
                // GetFiles treats fileName as a search pattern, so a wildcard can match several
                // files. A name with a wildcard, or anything other than exactly one match, is
                // reported as not found.
                var file = new DirectoryInfo(TargetFilePath).GetFiles(fileName);
                if (file.Length != 1 || fileName.IndexOfAny(new[] { '*', '?' }) >= 0)
                    throw DataNotFoundException.File();
                // With exactly one match, the full path comes from the directory listing rather
                // than from combining fileName, and it is still checked against the directory
                // below.
                string filePath = file.First().FullName;
                if (!IsInTargetDirectory(filePath))
                    throw DataNotFoundException.File();


                var fileLock = filePath.GetFileLock();
                fileLock.Wait(cancellationToken);
                try
                {
                    if (!File.Exists(filePath))
                        throw DataNotFoundException.File();
                    File.Delete(filePath);
                }
                finally
                {
                    fileLock.Release();
                }
            }, cancellationToken);
        }

        /// <summary>
        /// Computes filePath relative to the directory: '.' is the directory itself, '..' or a
        /// '../' prefix lies above it, and a rooted result means another drive or root. Example:
        /// directory /srv/files and '/srv/files/../x' give '../x', which is rejected.
        /// </summary>
        private bool IsInTargetDirectory(string filePath)
        {
            string relativePath = Path.GetRelativePath(Path.GetFullPath(TargetFilePath), Path.GetFullPath(filePath));
            return relativePath != "."
                && relativePath != ".."
                && !Path.IsPathRooted(relativePath)
                && !relativePath.StartsWith(".." + Path.DirectorySeparatorChar)
                && !relativePath.StartsWith(".." + Path.AltDirectorySeparatorChar);
        }

        /// <summary>
        /// Strips up to four dot-separated suffixes from the name and keeps only the last
        /// extension. Example: 'report.a.b.c.d.pdf' becomes 'report' plus '.pdf'; 'a.b.pdf' becomes
        /// 'a.pdf', because after one pass no dots remain.
        /// </summary>
        public string GetOriginFileName(string temporaryFileName)
        {
            var fileName = Path.GetFileNameWithoutExtension(temporaryFileName);
            var extension = Path.GetExtension(temporaryFileName);

            for (var i = 0; i <= 3; i++)
            {
                var lastDotIndex = fileName.LastIndexOf('.');
                if (lastDotIndex != -1)
                    fileName = fileName[..lastDotIndex];
            }

            return fileName + extension;
        }

        public async Task CleanAsync(TimeSpan olderThan, CancellationToken cancellationToken = default)
        {
            await Task.Run(() =>
            {
                if (!Directory.Exists(TargetFilePath))
                    return;

                // Uses local time, as File.GetLastAccessTime does. With olderThan of 7 days, a
                // file last accessed eight days ago is deleted and one accessed six days ago is
                // kept.
                var expirationTime = DateTime.Now - olderThan;

                string[] filePaths = Directory.GetFiles(TargetFilePath);

                foreach (string filePath in filePaths)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    if (File.GetLastAccessTime(filePath) >= expirationTime)
                        continue;

                    var fileLock = filePath.GetFileLock();

                    // Wait(0) does not block, so a file held by a read or delete in progress is
                    // skipped until a later pass.
                    if (!fileLock.Wait(0))
                        continue;

                    try
                    {
                        // Checked again under the lock, since a read that finished just before may
                        // have changed the access time.
                        if (File.GetLastAccessTime(filePath) >= expirationTime)
                            continue;

                        File.Delete(filePath);
                    }
                    catch (IOException)
                    {
                        // A delete that fails on an open or locked file only skips that file;
                        // continue still runs the finally, which releases the lock.
                        continue;
                    }
                    finally
                    {
                        fileLock.Release();
                    }
                }
            }, cancellationToken);
        }
    }
}
