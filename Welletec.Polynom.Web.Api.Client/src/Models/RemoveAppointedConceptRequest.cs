using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос удаления ссылки на концепт назначившего концепт
    /// </summary>
    public class RemoveAppointedConceptRequest : IdentifierRequest, IRemoveAppointedConceptRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Информация о концепте
        /// </summary>
        public IIdentifierRequest Concept { get; set; }

        /// <summary>
        /// Информация о концепте назначившего концепт 
        /// </summary>
        public IIdentifierRequest ConceptAppointer { get; set; }
        #endregion
        #endregion
    }
}
