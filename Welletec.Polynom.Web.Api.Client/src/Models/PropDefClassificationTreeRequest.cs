using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение дерева определений свойств(!!! Работает как обычный список без проверки по группам)
    /// </summary>
    public class PropDefClassificationTreeRequest : WebApiRequest, IPropDefClassificationTreeRequest
    {
        /// <inheritdoc/>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <inheritdoc/>
        public string FilterString { get; set; } = string.Empty;

        /// <inheritdoc/>
        public PropDefClassificationTreeOptions Options { get; set; }

        /// <inheritdoc/>
        public int PageNumber { get; set; }

        /// <inheritdoc/>
        public int PageSize { get; set; }
    }
}
