using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс узла дерева избранного.
    /// </summary>
	public class FavoritesTreeNode : TreeNode, IFavoritesTreeNode
    {
        /// <summary>
        /// Применимость к различным аспектам проекта.
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;

        /// <summary>
        /// Идентификатор.
        /// </summary>
        public string Id { get; set; } = string.Empty;
    }
}
