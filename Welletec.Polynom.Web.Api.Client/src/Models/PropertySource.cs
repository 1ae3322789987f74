using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Источник значения свойства
    /// </summary>
    public class PropertySource : AccessControlObject, IPropertySource
    {
        #region Свойства
        #region public
        /// <summary>
        /// Абсолютный код
        /// </summary>
        public string AbsoluteCode { get; set; } = string.Empty;

        /// <summary>
        /// Описание
        /// </summary>
        public IPropertyDefinitionWithItems Definition { get; set; }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Является ли связанным
        /// </summary>
        public bool IsLinked { get; set; }

        /// <summary>
        /// Окончание ссылки конечного контракта
        /// </summary>
        public INamedObject LinkDefinitionEnd { get; set; }

        /// <summary>
        /// Идентификатор свойства источника
        /// </summary>
        public IIdentifiableObject LinkedConceptPropertySource { get; set; }

        /// <summary>
        /// Контракт
        /// </summary>
        public INamedObject OwnerContract { get; set; }
        #endregion
        #endregion
    }
}
