using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс "Группа избранного".
    /// </summary>
	public class FavoritesGroup : ClassifiableGroup, IFavoritesGroup
    {
        /// <summary>
        /// Идентификатор группы.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Признак записи объекта БД.
        /// </summary>
        public bool? IsEntry { get; set; }
    }
}
