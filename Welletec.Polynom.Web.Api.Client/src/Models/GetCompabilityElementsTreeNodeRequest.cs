using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetCompabilityElementsTreeNode(IGetCompabilityElementsTreeNodeRequest)"/>.
    /// </summary>
    public class GetCompabilityElementsTreeNodeRequest : GetCompabilityElementsTreeRequest, IGetCompabilityElementsTreeNodeRequest
    {
        /// <inheritdoc/>
        public int EndIndex { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? NodeObject { get; set; }

        /// <inheritdoc/>
        public int StartIndex { get; set; }
    }
}
