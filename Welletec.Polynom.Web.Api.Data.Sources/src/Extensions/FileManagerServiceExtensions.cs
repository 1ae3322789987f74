/*
 * Stores file and property contents as named files under the service's TargetFilePath, each with a
 * companion ".hash" file that records a hash of the source object. Names are built from object and
 * owner identifiers, so a given file or property always maps to the same data name and hash name.
 * The Set methods move a just-uploaded file onto that name and write its hash. The Get methods
 * compare the stored hash with the current one through CheckTemporaryFiles, which rewrites both
 * files when they differ. That check is serialized per data path by a shared semaphore table.
 */
using System.Collections.Concurrent;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Exceptions;

namespace Welletec.Polynom.Web.Api.Data.Sources.Extensions;

    /// <summary>
    /// Содержит расширения для сервиса <see cref="IFileManagerService"/>
    /// </summary>
    public static class FileManagerServiceExtensions
    {
        /// <summary>
        /// One semaphore per data path, shared by every caller in the process. Keys compare
        /// case-insensitively, so paths differing only in letter case share one lock. Lazy ensures
        /// that even if GetOrAdd runs the factory twice under contention, only the stored Lazy ever
        /// creates a SemaphoreSlim.
        /// </summary>
        private static readonly ConcurrentDictionary<string, Lazy<SemaphoreSlim>> FileLocks = new ConcurrentDictionary<string, Lazy<SemaphoreSlim>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Returns a binary semaphore (initial and maximum count 1) for the path, creating it on
        /// first request.
        /// </summary>
        internal static SemaphoreSlim GetFileLock(this string filePath)
        {
            return FileLocks.GetOrAdd(filePath, _ => new Lazy<SemaphoreSlim>(() => new SemaphoreSlim(1, 1))).Value;
        }

        /// <summary>
        /// Переименовывает загруженный файл во временный файл и записывает для него файл с хэш-кодом.
        /// </summary>
        /// <param name="fileManagerService">Текущий сервис, чьё расширение вызывается методом.</param>
        /// <param name="apiFileDb">Файл.</param>
        /// <param name="fileName">Имя загруженного файла.</param>
        /// <returns></returns>
        public static async Task SetDownloadFileNameAsync(
            this IFileManagerService fileManagerService,
            IFile apiFileDb,
            string fileName,
            CancellationToken cancellationToken = default)
        {
            // A null apiFileDb yields an empty hash string and a name built entirely from zero
            // defaults.
            var hashCodeDbFile = apiFileDb?.GetHashCode().ToString() ?? string.Empty;
            string temporaryFileName = GetTemporaryFileName(apiFileDb?.Name, apiFileDb?.ObjectId, apiFileDb?.FilesOwner?.ObjectId, (int?)apiFileDb?.FilesOwner?.ObjectType);
            var hashCodeFileName = GetHashCodeFileName(apiFileDb?.Name, apiFileDb?.ObjectId, apiFileDb?.FilesOwner?.ObjectId, (int?)apiFileDb?.FilesOwner?.ObjectType);
            await Task.Run(
                () => 
                {
                    // The overwrite flag replaces any earlier data file with the same computed
                    // name. The cancellation token only prevents the move from starting; it cannot
                    // stop a move already running.
                    File.Move(
                        Path.Combine(fileManagerService.TargetFilePath, fileName),
                        Path.Combine(fileManagerService.TargetFilePath, temporaryFileName),
                        true);
                },
                cancellationToken);

            // The hash is written after the move, so a later GetDownloadFileNameAsync with an
            // equal hash finds both files and leaves them in place.
            using var targetStreamHash = File.Create(Path.Combine(fileManagerService.TargetFilePath, hashCodeFileName));
            await targetStreamHash.WriteAsync(System.Text.Encoding.ASCII.GetBytes(hashCodeDbFile));
        }

        /// <summary>
        /// Joins the base name, file id, a literal "0", owner id and owner type with dots, then
        /// appends the original extension. Missing ids become 0. For example, ("report.pdf", 5, 12,
        /// 3) gives "report.5.0.12.3.pdf". For a null name, both the base and the extension are
        /// null, so the result starts with a dot: ".0.0.0.0".
        /// </summary>
        private static string GetTemporaryFileName(string newFilename, int? fileId, int? fileOwnerObjectId, int? fileOwnerTypeId)
        {
            string filename = Path.GetFileNameWithoutExtension(newFilename);
            string extension = Path.GetExtension(newFilename);
            var tempfilePath = new List<string>
            {
                filename ?? string.Empty,
                (fileId ?? default).ToString(),
                "0",
                (fileOwnerObjectId ?? default).ToString(),
                (fileOwnerTypeId ?? default).ToString()
            };
            return string.Join('.', tempfilePath) + extension;
        }

        /// <summary>
        /// The companion name is the data name plus ".hash", for example
        /// "report.5.0.12.3.pdf.hash".
        /// </summary>
        private static string GetHashCodeFileName(string newFilename, int? fileId, int? fileOwnerObjectId, int? fileOwnerTypeId)
        {
            return GetTemporaryFileName(newFilename, fileId, fileOwnerObjectId, fileOwnerTypeId) + ".hash";
        }

         /// <summary>
        /// Переименовывает загруженный файл во временный файл свойства и записывает для него файл с хэш-кодом.
        /// </summary>
        /// <param name="fileManagerService">Текущий сервис, чьё расширение вызывается методом.</param>
        /// <param name="apiProperty">Свойство.</param>
        /// <param name="fileName">Имя загруженного файла.</param>
        /// <returns></returns>
        public static async Task SetDownloadPropertyNameAsync(
            this IFileManagerService fileManagerService,
            IProperty apiProperty,
            string fileName,
            CancellationToken cancellationToken = default)
        {
            // Hashes the property's Value object rather than its bytes; the result is stored as
            // text in the companion file.
            var hashCodeDbFile = apiProperty?.Value.GetHashCode().ToString() ?? string.Empty;
            string temporaryFileName = GetTemporaryPropertyName(apiProperty?.Definition.ObjectId, (int?)apiProperty?.Definition.ObjectType, apiProperty?.Contract?.ObjectId, apiProperty?.Owner.ObjectId, (int?)apiProperty?.Owner.ObjectType);
            var hashCodeFileName = GetHashCodePropertyName(apiProperty?.Definition.ObjectId, (int?)apiProperty?.Definition.ObjectType, apiProperty?.Contract?.ObjectId, apiProperty?.Owner.ObjectId, (int?)apiProperty?.Owner.ObjectType);
            await Task.Run(
                () =>
                {
                    File.Move(
                        Path.Combine(fileManagerService.TargetFilePath, fileName),
                        Path.Combine(fileManagerService.TargetFilePath, temporaryFileName),
                        true);
                },
                cancellationToken);

            await using var targetStreamHash = File.Create(Path.Combine(fileManagerService.TargetFilePath, hashCodeFileName));
            await targetStreamHash.WriteAsync(System.Text.Encoding.ASCII.GetBytes(hashCodeDbFile), cancellationToken);
        }

        /// <summary>
        /// Joins definition id, definition type, contract id, owner id and owner type, then the
        /// literal "prop". For example, (7, 2, null, 40, 1) gives "7.2.0.40.1.prop". There is no
        /// extension, unlike file names.
        /// </summary>
        private static string GetTemporaryPropertyName(int? propertyDefinitionId, int? propertyDefinitionTypeId, int? conceptId, int? propertyOwnerObjectId, int? propertyOwnerTypeId)
        {
            var tempFileName = new List<string>
            {
                (propertyDefinitionId ?? default).ToString(),
                (propertyDefinitionTypeId ?? default).ToString(),
                (conceptId ?? default).ToString(),
                (propertyOwnerObjectId ?? default).ToString(),
                (propertyOwnerTypeId ?? default).ToString(),
                "prop"
            };
            return string.Join('.', tempFileName);
        }

        private static string GetHashCodePropertyName(int? propertyDefinitionId, int? propertyDefinitionTypeId, int? conceptId, int? propertyOwnerObjectId, int? propertyOwnerTypeId)
        {
            return GetTemporaryPropertyName(propertyDefinitionId, propertyDefinitionTypeId, conceptId, propertyOwnerObjectId, propertyOwnerTypeId) + ".hash";
        }

        /// <summary>
        /// The whole read-compare-write runs under the lock for temporaryFilePath, so concurrent
        /// requests for one path cannot interleave partial writes.
        /// </summary>
        private static async Task CheckTemporaryFiles(string hashCodeDb, string hashCodeFilePath, string temporaryFilePath, byte[] value)
        {
            var fileLock = GetFileLock(temporaryFilePath);
            await fileLock.WaitAsync();
            try
            {
                // A missing hash file yields an empty string, which forces a rewrite unless
                // hashCodeDb is itself empty and the data file exists.
                var contentHashCode = File.Exists(hashCodeFilePath) ? File.ReadAllBytes(hashCodeFilePath) : null;
                // The stored text holds digits and possibly a minus sign written as ASCII, and
                // these decode unchanged under Encoding.Default.
                var strContentHashCode = contentHashCode != null ? System.Text.Encoding.Default.GetString(contentHashCode) : string.Empty;

                // The data is rewritten when the hashes differ or the data file is gone, even if
                // the hash still matches.
                if (!hashCodeDb.Equals(strContentHashCode) || !File.Exists(temporaryFilePath))
                {
                    // The data is written before the hash, so a matching hash is only present once
                    // the data write has finished.
                    using (var targetStream = File.Create(temporaryFilePath))
                    {
                        await targetStream.WriteAsync(value);
                    }

                    using (var targetStreamHash = File.Create(hashCodeFilePath))
                    {
                        await targetStreamHash.WriteAsync(System.Text.Encoding.ASCII.GetBytes(hashCodeDb));
                    }
                }
            }
            finally
            {
                // Released in finally so an I/O exception does not leave the path locked for later
                // callers.
                fileLock.Release();
            }
        }

        /// <summary>
        /// Unlike the Set methods, this dereferences apiFile and FilesOwner directly, so null
        /// inputs throw instead of falling back to zero ids. It returns only the name, not the full
        /// path.
        /// </summary>
        public static async Task<string> GetDownloadFileNameAsync(
            this IFileManagerService fileManagerService,
            IFile apiFile,
            CancellationToken cancellationToken = default)
        {
            var temporaryFileName = GetTemporaryFileName(apiFile.Name, apiFile.ObjectId, apiFile.FilesOwner.ObjectId, (int)apiFile.FilesOwner.ObjectType);

            var hashCodeFileName = GetHashCodeFileName(apiFile.Name, apiFile.ObjectId, apiFile.FilesOwner.ObjectId, (int)apiFile.FilesOwner.ObjectType);
            var temporaryFilePath = Path.Combine(fileManagerService.TargetFilePath, temporaryFileName);
            var hashCodeFilePath = Path.Combine(fileManagerService.TargetFilePath, hashCodeFileName);

            // This must produce the same text as SetDownloadFileNameAsync did, or the data is
            // rewritten from apiFile.Body.
            var hashCodeDbFile = apiFile.GetHashCode().ToString();
            
            await CheckTemporaryFiles(hashCodeDbFile, hashCodeFilePath, temporaryFilePath, apiFile.Body);

            return temporaryFileName;
        }

        /// <summary>
        /// Builds the hash file name only; it does not touch the disk.
        /// </summary>
        public static string GetFileHashName(
            this IFileManagerService fileManagerService,
            IFile apiFile,
            CancellationToken cancellationToken = default)
        {
            return GetHashCodeFileName(apiFile.Name, apiFile.ObjectId, apiFile.FilesOwner.ObjectId, (int)apiFile.FilesOwner.ObjectType);
        }

        /// <summary>
        /// The caller supplies an already-computed data name, and the hash name is derived by
        /// appending ".hash", matching GetHashCodeFileName's convention.
        /// </summary>
        public static async Task GetDownloadExistFileNameAsync(
            this IFileManagerService fileManagerService,
            string temporaryFileName,
            byte[] body,
            CancellationToken cancellationToken = default)
        {
            var hashCodeFileName = temporaryFileName + ".hash";
            var temporaryFilePath = Path.Combine(fileManagerService.TargetFilePath, temporaryFileName);
            var hashCodeFilePath = Path.Combine(fileManagerService.TargetFilePath, hashCodeFileName);

            // The hash comes from the byte array object itself. Arrays use reference-based
            // hashing, so a different array instance with the same bytes usually gives a different
            // value and leads to a rewrite.
            var hashCodeDbFile = body.GetHashCode().ToString();
            
            await CheckTemporaryFiles(hashCodeDbFile, hashCodeFilePath, temporaryFilePath, body);
        }

        /// <summary>
        /// Загружает временный файл из свойства.
        /// </summary>
        /// <param name="fileManagerService">сервис, для которого вызывается.</param>
        /// <param name="apiProperty">изменяемое свойство.</param>
        /// <returns>имя временного файла.</returns> 
        public static async Task<string> GetDownloadPropertyNameAsync(
            this IFileManagerService fileManagerService,
            IProperty apiProperty,
            CancellationToken cancellationToken = default)
        {
            byte[] body = null;
            // A null apiProperty fails both type tests and reaches the throw, so the later
            // null-conditional accesses run only with a non-null property.
            if (apiProperty?.Value is IBinaryPropertyValue bpv)
            {
                body = bpv.Value;
            }
            else if (apiProperty?.Value is IImagePropertyValue ipv)
            {
                body = ipv.Value;
            }
            else
                throw DataNotFoundException.InvalidType();

            // Produces the same name as SetDownloadPropertyNameAsync for the same property, so
            // both methods share one data file and one hash file.
            var temporaryFileName = GetTemporaryPropertyName(apiProperty?.Definition.ObjectId, (int?)apiProperty?.Definition.ObjectType, apiProperty?.Contract?.ObjectId, apiProperty?.Owner.ObjectId, (int?)apiProperty?.Owner.ObjectType);

            var hashCodeFileName = GetHashCodePropertyName(apiProperty?.Definition.ObjectId, (int?)apiProperty?.Definition.ObjectType, apiProperty?.Contract?.ObjectId, apiProperty?.Owner.ObjectId, (int?)apiProperty?.Owner.ObjectType);
            var temporaryFilePath = Path.Combine(fileManagerService.TargetFilePath, temporaryFileName);
            var hashCodeFilePath = Path.Combine(fileManagerService.TargetFilePath, hashCodeFileName);

            // The hash is taken from the Value object, not from body, matching what
            // SetDownloadPropertyNameAsync stored.
            var hashCodeDbFile = apiProperty?.Value.GetHashCode().ToString() ?? string.Empty; 
            
            await CheckTemporaryFiles(hashCodeDbFile, hashCodeFilePath, temporaryFilePath, body);

            return temporaryFileName;
        }
    }
