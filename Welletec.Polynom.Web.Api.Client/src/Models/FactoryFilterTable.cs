using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Таблица фильтра.
    /// </summary>
    public class FactoryFilterTable : IdentifiableObject, IFactoryFilterTable
    {
        /// <summary>
        /// Абсолютный код. 
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Список колонок таблицы. 
        /// </summary>
        public List<IFactoryFilterColumn> Columns { get; set; } = [];

        /// <summary>
        /// Имя.
        /// </summary>
        public string Name { get; set; } = string.Empty;
    }
}
