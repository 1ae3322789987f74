using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства типа "перечисление значений типа <see cref="double"/>".
    /// </summary>
    public class EnumDoublePropertyValue : PropertyValue, IEnumDoublePropertyValue
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public IEnumDoubleItem? Value { get; set; }
    }
}
