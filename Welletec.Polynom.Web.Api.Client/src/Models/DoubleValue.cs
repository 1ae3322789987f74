using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс инкапсулирует значение числового типа
    /// </summary>
    public class DoubleValue : IDoubleValue
    {
        #region Properties
        /// <inheritdoc/>
        public double? LowerTolerance { get; set; }

        /// <inheritdoc/>
        public double? MaxValue { get; set; }

        /// <inheritdoc/>
        public IIdentifiableObject? MeasureUnit { get; set; }

        /// <inheritdoc/>
        public double? MinValue { get; set; }

        /// <inheritdoc/>
        public DoublePropertyMode Mode { get; set; }

        /// <inheritdoc/>
        public double? UpperTolerance { get; set; }

        /// <inheritdoc/>
        public double? Value { get; set; }
        #endregion Properties
    }
}
