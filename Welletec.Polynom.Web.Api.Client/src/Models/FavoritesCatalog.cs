using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс "Избранный каталог".
    /// </summary>
	public class FavoritesCatalog : ClassifiableCatalog, IFavoritesCatalog
    {
        /// <summary>
        /// Идентификатор каталога.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Признак записи объекта БД.
        /// </summary>
        public bool? IsEntry { get; set; }
    }
}
