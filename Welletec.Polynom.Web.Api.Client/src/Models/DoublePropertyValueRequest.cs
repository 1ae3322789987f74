using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Значение настраиваемого свойства с типом Число
    /// </summary>
    public class DoublePropertyValueRequest : IdentifierRequest, IDoublePropertyValueRequest
    {
        #region Properties
        /// <inheritdoc/>
        public IDoubleValue? Value { get; set; }
        #endregion Properties
    }
}
