using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос поиска по свойствам
    /// </summary>
    public class PropertySearchRequest : WebApiRequest, IPropertySearchRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Условие
        /// </summary>
        public IComplexConditionRequest Condition { get; set; }

        /// <summary>
        /// Быстрый поиск
        /// </summary>
        public bool FastSearch { get; set; }

        /// <summary>
        /// Область поиска
        /// </summary>
        public IIdentifiableObject OwnerScope { get; set; }

        /// <summary>
        /// Номер страницы
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Размер страницы
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// Фильтр по значениям свойств
        /// </summary>
        public IAblePropertyValuesRequest Values { get; set; }
        #endregion
        #endregion
    }
}
