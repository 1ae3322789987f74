using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Каталог описаний свойств
    /// </summary>
    public class PropertyDefinitionCatalog : ClassifiableCatalog, IPropertyDefinitionCatalog
    {
        #region Свойства
        #region public
        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;
        #endregion
        #endregion
    }
}
