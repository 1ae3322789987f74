using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение значения свойства типа "перечисление значений типа <see cref="int"/>".
    /// </summary>
    public class EnumIntPropertyValueRequest : IdentifierRequest, IEnumIntPropertyValueRequest
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public int? Value { get; set; }
    }
}
