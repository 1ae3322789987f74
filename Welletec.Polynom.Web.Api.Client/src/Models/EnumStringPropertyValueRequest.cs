using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение значения свойства типа "перечисление значений типа <see cref="string"/>".
    /// </summary>
    public class EnumStringPropertyValueRequest : IdentifierRequest, IEnumStringPropertyValueRequest
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public string? Value { get; set; }
    }
}
