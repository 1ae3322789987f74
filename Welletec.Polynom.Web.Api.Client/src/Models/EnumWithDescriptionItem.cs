using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления с описанием.
    /// </summary>
    public class EnumWithDescriptionItem : RowPropertyDefinitionItem, IEnumWithDescriptionItem
    {
        /// <summary>
        /// Описание.
        /// </summary>
        public string Description { get; set; } = string.Empty;
    }
}
