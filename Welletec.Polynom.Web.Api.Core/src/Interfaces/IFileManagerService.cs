namespace Welletec.Polynom.Web.Api.Core.Interfaces;

/// <summary>
/// Keeps the files that the server hands out for download or receives for upload.
/// </summary>
public interface IFileManagerService
{
    /// <summary>
    /// The folder the files are kept in.
    /// </summary>
    string TargetFilePath { get; }

    /// <summary>
    /// Stores the content under a new random name and returns that name.
    /// </summary>
    Task<string> AddAsync(byte[] fileContent, CancellationToken cancellationToken = default);

    Task<byte[]> GetAsync(string fileName, CancellationToken cancellationToken = default);

    Task<Stream> GetStreamAsync(string fileName, CancellationToken cancellationToken = default);

    Task DeleteAsync(string fileName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes the files not read for longer than the given time.
    /// </summary>
    Task CleanAsync(TimeSpan olderThan, CancellationToken cancellationToken = default);
}
