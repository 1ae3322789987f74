using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства типа "перечисление значений типа <see cref="bool"/>".
    /// </summary>
    public class EnumBoolPropertyValue : PropertyValue, IEnumBoolPropertyValue
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public IEnumBoolItem? Value { get; set; }
    }
}
