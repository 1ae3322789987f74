using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода LinkDefClassificationTreeAsync
    /// </summary>
    public class LinkDefClassificationTreeRequest : WebApiRequest, ILinkDefClassificationTreeRequest
    {
        /// <summary>
        /// Параметры выбора логики загрузки дерева
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <summary>
        /// Номер страницы (начинается с нуля), указывает, какое число выбранных записей нужно пропустить
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Количество записей на одной странице
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Строка фильтра для выбора первоначальных объектов
        /// </summary>
        public string FilterString { get; set; } = string.Empty;

        /// <summary>
        /// Параметры выбора возвращаемых объектов
        /// </summary>
        public LinkDefClassificationTreeOptions Options { get; set; } = LinkDefClassificationTreeOptions.ShowLinkDefinitionEnds;
    }
}
