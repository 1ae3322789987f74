using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос на получение значения свойства типа "перечисление значений типа <see cref="double"/>".
    /// </summary>
    public class EnumDoublePropertyValueRequest : IdentifierRequest, IEnumDoublePropertyValueRequest
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public double? Value { get; set; }
    }
}
