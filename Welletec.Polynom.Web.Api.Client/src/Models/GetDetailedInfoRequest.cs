using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetDetailedInfo(IGetDetailedInfoRequest)"/>.
    /// </summary>
    public class GetDetailedInfoRequest : WebApiRequest, IGetDetailedInfoRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject? LinkableDestination { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? LinkableSource { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? LinkDefinitionEnd { get; set; }
    }
}
