using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение свойства типа "перечисление".
    /// </summary>
    public class EnumPropertyValue : PropertyValue, IEnumPropertyValue
    {
        /// <summary>
        /// Проверяемое значение.
        /// </summary>
        public string? Value { get; set; }
    }
}
