using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления типа <see cref="double"/>.
    /// </summary>
    public class EnumDoubleItem : EnumWithDescriptionItem, IEnumDoubleItem
    {
        /// <summary>
        /// Значение.
        /// </summary>
        public double Value { get; set; }
    }
}
