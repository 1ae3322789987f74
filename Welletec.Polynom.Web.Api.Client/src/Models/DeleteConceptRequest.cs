using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Контракт класса, описывающего обертку для входных параметров метода Вебапи ActionInvoker/deleteClassifiableGroup
    /// </summary>
    public class DeleteConceptRequest : WebApiRequest, IDeleteConceptRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IIdentifiableObject Concept { get; set; } = null!;

        /// <inheritdoc/>
        public IIdentifiableObject? LinkInstance { get; set; }
        #endregion Properties
    }
}
