using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение элемента древовидной структуры для варианта изделий и вхождений.
    /// </summary>
    public class ElementLinksRequest : WebApiRequest, IElementLinksRequest
    {
        /// <summary>
        /// Id элемента для расчета.
        /// </summary>
        public int ElementId { get; set; }

        /// <summary>
        /// Строка фильтра.
        /// </summary>
        public string? FilterString { get; set; }

        /// <summary>
        /// Опции построения древовидной структуры <see cref="ElementLinksTreeOptions"/>.
        /// </summary>
        public ElementLinksTreeOptions Options { get; set; }

        /// <summary>
        /// Номер страницы.
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Размер страницы.
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Опции фильтрации <see cref="TreeFilterOptions"/>.
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;
    }
}
