using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства
    /// </summary>
    public class PropertyValueItem : IPropertyValueItem
    {
        #region Свойства
        #region public
        /// <summary>
        /// Контракт
        /// </summary>
        public IIdentifiableObject Contract { get; set; }

        /// <summary>
        /// Идентификатор описания
        /// </summary>
        public IIdentifiableObject Definition { get; set; }

        /// <summary>
        /// Режим вычислений
        /// </summary>
        public EvaluationMode? EvaluationMode { get; set; }

        /// <summary>
        /// Возможные варианты перечисления - для SetReference
        /// </summary>
        public IIdentifiableObject Value { get; set; }
        #endregion
        #endregion
    }
}
