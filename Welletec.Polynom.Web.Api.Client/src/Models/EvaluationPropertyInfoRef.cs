using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
#nullable enable
    /// <summary>
    /// Ссылка на вычисляемое свойство.
    /// </summary>
    public class EvaluationPropertyInfoRef : IdentifiableObject, IEvaluationPropertyInfoRef
    {
        /// <summary>
        /// Формула свойства, назначенная варианту.
        /// </summary>
        public INamedObject? AppointedFormula { get; set; }

        /// <summary>
        /// Режим вычислений.
        /// </summary>
        public EvaluationMode EvaluationMode { get; set; }

        /// <summary>
        /// Сообщение об ошибке, произошедшей при расчете формулы вычисляемого свойства.
        /// </summary>
        public string? EvaluationErrorMessage { get; set; } = string.Empty;

        /// <summary>
        /// Формула свойства в исполнении.
        /// </summary>
        public INamedObject? Formula { get; set; }

        /// <summary>
        /// Признак "только для чтения" в свойстве
        /// </summary>
        [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
#pragma warning disable SYSLIB0004 // Тип или член устарел
        public bool WriteAccess { get; set; }
#pragma warning restore SYSLIB0004 // Тип или член устарел

        /// <summary>
        /// Применяет значение вычисляемого свойства в состав изделия и
        /// отображает его в таблице документа.
        /// </summary>
        public bool UsePropertyValue { get; set; }
    }
}
