using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ с обладателями свойств
    /// </summary>
    public class PropertyOwnerResponse : PropertyOwnerContainer, IPropertyOwnerResponse
    {
        #region Свойства
        #region public
        /// <summary>
        /// Обладатель свойств
        /// </summary>
        public IPropertyOwnerRef PropertyOwner { get; set; }
        #endregion
        #endregion
    }
}
