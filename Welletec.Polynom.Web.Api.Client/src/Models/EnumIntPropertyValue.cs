using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства типа "перечисление значений типа <see cref="int"/>".
    /// </summary>
    public class EnumIntPropertyValue : PropertyValue, IEnumIntPropertyValue
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public IEnumIntItem? Value { get; set; }
    }
}
