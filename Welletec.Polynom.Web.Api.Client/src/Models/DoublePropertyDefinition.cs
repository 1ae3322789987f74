using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Настраиваемое свойство с типом Число
    /// </summary>
    public class DoublePropertyDefinition : PropertyDefinition, IDoublePropertyDefinition
    {
        #region Properties
        /// <inheritdoc/>
        public IIdentifiableObject? MeasureEntity { get; set; }
        #endregion Properties
    }
}
