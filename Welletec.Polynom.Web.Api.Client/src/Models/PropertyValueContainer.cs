using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Контейнер со значениями свойств
    /// </summary>
    public class PropertyValueContainer : PropertyDefinitionContainer, IPropertyValueContainer
    {
        #region Свойства
        #region public
        /// <summary>
        /// Значения свойств
        /// </summary>
        public IAblePropertyValues Values { get; set; } = new AblePropertyValues();
        #endregion
        #endregion
    }
}
