using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос перевода обладателя в новый концепт
    /// </summary>
    public class RealizesRequest : IRealizesRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Новые концепты
        /// </summary>
        public List<IConceptIdentifier> Concepts { get; set; } = new List<IConceptIdentifier>();

        /// <summary>
        /// Обладатель, который переводиться в новый концепт
        /// </summary>
        public IIdentifiableObject Owner { get; set; }
        #endregion
        #endregion
    }
}
