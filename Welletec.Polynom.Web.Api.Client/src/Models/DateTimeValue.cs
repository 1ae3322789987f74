using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Класс инкапсулирует значение Дата-время
    /// </summary>
    public class DateTimeValue : IDateTimeValue
    {
        #region Properties
        /// <inheritdoc/>
        public bool UseTime { get; set; }

        /// <inheritdoc/>
        public DateTime Value { get; set; } = DateTime.MinValue;
        #endregion Properties
    }
}
