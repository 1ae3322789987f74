using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение значения свойства типа "перечисление значений типа <see cref="bool"/>".
    /// </summary>
    public class EnumBoolPropertyValueRequest : IdentifierRequest, IEnumBoolPropertyValueRequest
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public bool? Value { get; set; }
    }
}
