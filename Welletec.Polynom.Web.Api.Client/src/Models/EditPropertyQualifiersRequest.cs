using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс-обертка для входного параметра метода вебапи ActionInvoker/editPropertyQualifiers
    /// </summary>
    public class EditPropertyQualifiersRequest : WebApiRequest, IEditPropertyQualifiersRequest
    {
        #region Properties
        /// <inheritdoc/>
        public int ComparingConditionDefinitionEndId { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? PropertyQualifierIdentifier { get; set; }
        #endregion Properties
    }
}
