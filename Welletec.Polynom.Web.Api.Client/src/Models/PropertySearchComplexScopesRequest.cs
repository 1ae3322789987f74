using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос поиска свойств в нескольких областях с группировкой
    /// </summary>
    public class PropertySearchComplexScopesRequest : WebApiRequest, IPropertySearchComplexScopesRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Условие
        /// </summary>
        public IComplexConditionRequest Condition { get; set; }

        /// <summary>
        /// Обладатели для группировки
        /// </summary>
        public IGroupedPropertyOwnerScope GroupedOwnerScope { get; set; }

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
