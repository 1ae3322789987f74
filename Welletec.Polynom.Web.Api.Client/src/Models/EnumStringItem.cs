using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления типа <see cref="string"/>.
    /// </summary>
    public class EnumStringItem : EnumWithDescriptionItem, IEnumStringItem
    {
        /// <summary>
        /// Значение.
        /// </summary>
        public string Value { get; set; } = string.Empty;
    }
}
