using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Недавний элемент
    /// </summary>
    public class RecentItem : ClassifiableObject, IRecentItem
    {
        #region Свойства
        #region public
        /// <summary>
        /// Применимость
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;
        #endregion
        #endregion
    }
}
