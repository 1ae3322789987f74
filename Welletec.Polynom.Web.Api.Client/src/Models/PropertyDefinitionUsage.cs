using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Описание использования описания свойства
    /// </summary>
    public class PropertyDefinitionUsage : IPropertyDefinitionUsage
    {
        #region Свойства
        #region public
        /// <summary>
        /// Договоры и контракты, в которых есть значения для данного описания свойства
        /// </summary>
        public List<IContract> Contracts { get; set; } = new List<IContract>();

        /// <summary>
        /// Есть ли значения для этого описания свойства
        /// </summary>
        public bool HasValues { get; set; }
        #endregion
        #endregion
    }
}
