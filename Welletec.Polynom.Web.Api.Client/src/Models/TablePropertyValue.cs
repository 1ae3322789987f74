namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Реализация ITablePropertyValue
    /// </summary>
    public class TablePropertyValue : PropertyValue, ITablePropertyValue
    {
        /// <inheritdoc/>
        public ITableValue Value { get; set; }
    }
}
