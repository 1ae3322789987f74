using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс запроса, представляющего от ядра к клиенту запрос для получения дерева избранного.
    /// </summary>
    public class FavoritesTreeRequest : WebApiRequest, IFavoritesTreeRequest
    {
        /// <summary>
        /// Параметры фильтрации узлов.
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <summary>
        /// Фильтр для получения отфильтрованного списка объектов.
        /// </summary>
        public string? FilterString { get; set; }

        /// <summary>
        /// Параметры для дерева избранного.
        /// </summary>
        public FavoritesTreeOptions Options { get; set; } = FavoritesTreeOptions.ShowFavorites;
    }
}
