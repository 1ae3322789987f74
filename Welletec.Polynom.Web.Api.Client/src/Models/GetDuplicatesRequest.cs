using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetDuplicates(IGetDuplicatesRequest)"/>.
    /// </summary>
    public class GetDuplicatesRequest : WebApiRequest, IGetDuplicatesRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject? OwnerScope { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? SourceElement { get; set; }
    }
}
