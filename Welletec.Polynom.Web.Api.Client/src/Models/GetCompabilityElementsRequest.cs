using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetCompabilityElements(IGetCompabilityElementsRequest)"/>.
    /// </summary>
    public class GetCompabilityElementsRequest : WebApiRequest, IGetCompabilityElementsRequest
    {
        /// <inheritdoc/>
        public int ElementId { get; set; }

        /// <inheritdoc/>
        public int LinkDefinitionEndId { get; set; }

        /// <inheritdoc/>
        public int PageNumber { get; set; }

        /// <inheritdoc/>
        public int PageSize { get; set; }
    }
}
