using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс "Избранный объект".
    /// </summary>
	public class FavoritesItem : ClassifiableObject, IFavoritesItem
    {
        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Применимость к различным аспектам проекта.
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;

        /// <summary>
        /// Группа, которая является владельцем.
        /// </summary>
        public IIdentifiableObject? OwnerGroup { get; set; }
    }
}
