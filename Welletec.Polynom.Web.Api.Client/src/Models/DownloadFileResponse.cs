namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для результата выполнения метода вебапи Action/downloadFile
    /// </summary>
    public class DownloadFileResponse
    {
        /// <inheritdoc/>
        public string? FileName { get; init; }

        /// <inheritdoc/>
        public byte[] Content { get; init; } = Array.Empty<byte>();
    }
}
