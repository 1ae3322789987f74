using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входных параметров метода вебапи Action/downloadFile
    /// </summary>
    public class DownloadFileRequest : IDownloadFileRequest
    {
        #region Properties
        /// <inheritdoc/>
        public string FileName { get; set; } = string.Empty;
        #endregion Properties
    }
}
