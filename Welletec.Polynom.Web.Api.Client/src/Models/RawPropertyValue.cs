using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// сырое значение свойства
    /// </summary>
    public class RawPropertyValue : PropertyValue, IRawPropertyValue
    {
        #region Свойства
        #region public
        /// <summary>
        /// Строковое представление значения свойства.
        /// Если для описания задан формат, значение форматируется согласно формату.
        /// </summary>
        public string Value { get; set; }
        #endregion
        #endregion
    }
}
