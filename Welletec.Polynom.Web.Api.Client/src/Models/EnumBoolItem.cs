using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления типа <see cref="bool"/>.
    /// </summary>
    public class EnumBoolItem : EnumWithDescriptionItem, IEnumBoolItem
    {
        /// <summary>
        /// Значение.
        /// </summary>
        public bool Value { get; set; }
    }
}
