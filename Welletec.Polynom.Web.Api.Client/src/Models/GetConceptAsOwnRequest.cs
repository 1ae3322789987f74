using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetConceptAsOwn(IGetConceptAsOwnRequest)"/>.
    /// </summary>
    public class GetConceptAsOwnRequest : WebApiRequest, IGetConceptAsOwnRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject? Concept { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? ConceptAppointer { get; set; }
    }
}
