namespace Welletec.Polynom.Web.Api.Client.Models
{
    using Welletec.Polynom.Web.Api.Client.Interfaces;

    /// <summary>
    /// Запрос на установку значения свойства типа <see cref="PropertyType.Table"/>
    /// </summary>
    public class TablePropertyValueRequest : IdentifierRequest, ITablePropertyValueRequest
    {
        /// <inheritdoc/>
        public ITableValueRequest Value { get; set; }
    }
}
