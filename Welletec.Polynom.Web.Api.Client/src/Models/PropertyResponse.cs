using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ со свойством
    /// </summary>
    public class PropertyResponse : PropertyOwnerContainer, IPropertyResponse
    {
        #region Свойства
        #region public
        /// <summary>
        /// Свойство
        /// </summary>
        public IPropertyRef Property { get; set; }
        #endregion
        #endregion
    }
}
