using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение настраиваемого свойства с типом Дата-время
    /// </summary>
    public class DateTimePropertyValueRequest : IdentifierRequest, IDateTimePropertyValueRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IDateTimeValue? Value { get; set; }
        #endregion Properties
    }
}
