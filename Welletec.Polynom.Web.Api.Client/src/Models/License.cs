using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Licence with access data. Info starts as an empty string, but Description starts null.
    /// </summary>
    public class License: AccessControlObject, ILicense
    {
        /// <summary>
        /// Возможно ли выпускать лицензию
        /// </summary>
        public bool CanReleased { get; set; }
        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Информация о состоянии
        /// </summary>
        public string Info { get; set; } = string.Empty;
    }
}
