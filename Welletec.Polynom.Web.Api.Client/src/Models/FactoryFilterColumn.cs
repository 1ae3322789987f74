using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Колонка фильтра.
    /// </summary>
    public class FactoryFilterColumn : IFactoryFilterColumn
    {
        /// <summary>
        /// Абсолютный код. 
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { get; set; } = string.Empty;
    }
}
