using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего от ядра к клиенту запрос для получения дочерних узлов дерева избранного.
    /// </summary>
    public class FavoritesTreeNodeChildrenRequest : FavoritesTreeRequest, IFavoritesTreeNodeChildrenRequest
    {
        /// <summary>
        /// Объект от ядра к клиенту.
        /// </summary>
        public IIdentifiableObject? NodeObject { get; set; }

        /// <summary>
        /// Номер страницы.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Размер страницы.
        /// </summary>
        public int PageSize { get; set; }
    }
}
