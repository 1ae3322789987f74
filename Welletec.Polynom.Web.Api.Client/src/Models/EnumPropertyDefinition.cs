using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Тип свойства "Перечисление".
    /// </summary>
    public class EnumPropertyDefinition : PropertyDefinition, IEnumPropertyDefinition
    {
        /// <summary>
        /// Допустимые значения перечисления.
        /// </summary>
        public List<IEnumPropertyDefinitionItem>? Items { get; set; }
    }
}
