using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Контейнер описаний свойств
    /// </summary>
    public class PropertyDefinitionContainer : MeasureEntityContainer, IPropertyDefinitionContainer
    {
        #region Свойства
        #region public
        /// <summary>
        /// Описания свойств
        /// </summary>
        public IAblePropertyDefinitions Definitions { get; set; } = new AblePropertyDefinitions();
        #endregion
        #endregion
    }
}
