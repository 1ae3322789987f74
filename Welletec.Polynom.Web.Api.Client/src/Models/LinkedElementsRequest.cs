using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода GetLinkedElementsAsync
    /// </summary>
    public class LinkedElementsRequest : ILinkedElementsRequest
    {
        /// <summary>
        /// Элемент основного классификатора.
        /// </summary>
        public IIdentifiableObject Element { get; set; }

        /// <summary>
        /// Конец ссылки.
        /// </summary>
        public IIdentifiableObject LinkDefinitionEnd { get; set; }
    }
}
