using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Группа описаний свойств
    /// </summary>
    public class PropertyDefinitionGroup : ClassifiableGroup, IPropertyDefinitionGroup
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
