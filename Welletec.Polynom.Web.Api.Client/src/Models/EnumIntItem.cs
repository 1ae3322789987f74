using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Элемент перечисления типа <see cref="int"/>.
    /// </summary>
    public class EnumIntItem : EnumWithDescriptionItem, IEnumIntItem
    {
        /// <summary>
        /// Значение.
        /// </summary>
        public int Value { get; set; }
    }
}
