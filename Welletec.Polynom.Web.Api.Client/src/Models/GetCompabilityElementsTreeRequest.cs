using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetCompabilityElementsTree(IGetCompabilityElementsTreeRequest)"/>.
    /// </summary>
    public class GetCompabilityElementsTreeRequest : GetCompabilityElementsRequest, IGetCompabilityElementsTreeRequest
    {
        /// <inheritdoc/>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <inheritdoc/>
        public string FilterString { get; set; } = string.Empty;

        /// <inheritdoc/>
        public ClassificationTreeOptions Options { get; set; } = ClassificationTreeOptions.Default;
    }
}
