using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства типа "перечисление значений типа <see cref="string"/>".
    /// </summary>
    public class EnumStringPropertyValue : PropertyValue, IEnumStringPropertyValue
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public IEnumStringItem? Value { get; set; }
    }
}
