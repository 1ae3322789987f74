using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IConstructorControllerApi.GetDetailedInfo(IGetDetailedInfoRequest)"/>.
    /// </summary>
    public class GetDetailedInfoResponse : IGetDetailedInfoResponse
    {
        /// <inheritdoc/>
        public bool DestinationIsMultiple { get; set; }

        /// <inheritdoc/>
        public ILinkDefinitionEndRole? DestinationLinkDefinitionEnd { get; set; }

        /// <inheritdoc/>
        public LinkDefinitionDirection SourceDirection { get; set; }

        /// <inheritdoc/>
        public bool SourceIsMultiple { get; set; }

        /// <inheritdoc/>
        public ILinkDefinitionEndRole? SourceLinkDefinitionEnd { get; set; }
    }
}
