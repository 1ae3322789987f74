using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос UDS, от сервера к клиенту для получения дерева объектов хранения формул.
    /// </summary>
    public class FormulaTreeRequest : WebApiRequest, IFormulaTreeRequest
    {
        /// <summary>
        /// Параметры фильтрации узлов.
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <summary>
        /// Фильтр для получения отфильтрованного списка.
        /// </summary>
        public string? FilterString { get; set; } = string.Empty;

        /// <summary>
        /// Параметры для дерева формул.
        /// </summary>
        public FormulaTreeOptions Options { get; set; } = FormulaTreeOptions.ShowFormulas;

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
