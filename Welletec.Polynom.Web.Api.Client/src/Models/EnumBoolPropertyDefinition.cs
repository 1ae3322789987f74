using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Тип свойства "Перечисление" типа <see cref="bool"/>.
    /// </summary>
    public class EnumBoolPropertyDefinition : PropertyDefinition, IEnumBoolPropertyDefinition
    {
        /// <summary>
        /// Допустимые значения перечисления.
        /// </summary>
        public List<IEnumBoolItem>? Items { get; set; }
    }
}
