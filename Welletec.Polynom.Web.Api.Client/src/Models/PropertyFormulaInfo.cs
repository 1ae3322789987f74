using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Информация о формуле
    /// </summary>
    public class PropertyFormulaInfo : IPropertyFormulaInfo
    {
        #region Свойства
        #region public
        /// <summary>
        /// Информация о формуле
        /// </summary>
        public IIdentifiableObject FormulaInfo { get; set; }

        /// <summary>
        /// Свойство формулы
        /// </summary>
        public ITablePropertyColumnFormula TablePropertyColumnFormula { get; set; }

        /// <summary>
        /// Свойство формулы
        /// </summary>
        public ITablePropertyRowFormula TablePropertyRowFormula { get; set; }
        #endregion
        #endregion
    }
}
