using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Тип свойства "Перечисление" типа <see cref="int"/>.
    /// </summary>
    public class EnumIntPropertyDefinition : PropertyDefinition, IEnumIntPropertyDefinition
    {
        /// <summary>
        /// Допустимые значения перечисления.
        /// </summary>
        public List<IEnumIntItem>? Items { get; set; }
    }
}
