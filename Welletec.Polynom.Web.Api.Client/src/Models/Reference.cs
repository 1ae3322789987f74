using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Справочник
    /// </summary>
    public class Reference : ClassifiableObject, IReference
    {
        #region Свойства
        #region public
        /// <summary>
        /// Обладает ли текущий пользователь правами воля на все события справочника
        /// </summary>
        public bool CurrentUserIsAdmin { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Каталог документов
        /// </summary>
        public IDocumentCatalog DocumentCatalog { get; set; }

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public string Id { get; set; } = string.Empty;

        /// <summary>
        /// Каталог точек зрения
        /// </summary>
        public IViewpointCatalog ViewpointCatalog { get; set; }
        #endregion
        #endregion
    }
}
