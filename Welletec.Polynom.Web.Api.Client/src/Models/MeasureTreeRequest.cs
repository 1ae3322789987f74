using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дерева величин/единиц измерений
    /// </summary>
    public class MeasureTreeRequest : WebApiRequest, IMeasureTreeRequest
    {
        /// <inheritdoc />
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <inheritdoc />
        public string FilterString { get; set; } = string.Empty;

        /// <inheritdoc />
        public int PageNumber { get; set; }

        /// <inheritdoc />
        public int PageSize { get; set; }
    }
}
