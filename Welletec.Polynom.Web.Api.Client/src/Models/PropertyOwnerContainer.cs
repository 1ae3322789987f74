using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Контейнер с обладателями свойств
    /// </summary>
    public class PropertyOwnerContainer : PropertyValueContainer, IPropertyOwnerContainer
    {
        #region Свойства
        #region public
        /// <summary>
        /// Все договоры
        /// </summary>
        public List<IContractRef> AllContracts { get; set; } = new List<IContractRef>();
        #endregion
        #endregion
    }
}
