using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Тип свойства "Перечисление" типа <see cref="string"/>.
    /// </summary>
    public class EnumStringPropertyDefinition : PropertyDefinition, IEnumStringPropertyDefinition
    {
        /// <summary>
        /// Допустимые значения перечисления.
        /// </summary>
        public List<IEnumStringItem>? Items { get; set; }
    }
}
