using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение значения свойства типа "перечисление".
    /// </summary>
    public class EnumPropertyValueRequest : IdentifierRequest, IEnumPropertyValueRequest
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public string? Value { get; set; }
    }
}
