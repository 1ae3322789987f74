using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Тип свойства "Перечисление" типа <see cref="double"/>.
    /// </summary>
    public class EnumDoublePropertyDefinition : PropertyDefinition, IEnumDoublePropertyDefinition
    {
        /// <summary>
        /// Допустимые значения перечисления.
        /// </summary>
        public List<IEnumDoubleItem>? Items { get; set; }
    }
}
