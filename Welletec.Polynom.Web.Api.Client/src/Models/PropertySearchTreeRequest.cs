using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос поиска по свойствам с расширенной фильтрацией древовидных объектов
    /// </summary>
    public class PropertySearchTreeRequest : PropertySearchRequest, IPropertySearchTreeRequest
    {
        #region Свойства
        #region public
        /// <summary>
        /// Параметры фильтрации
        /// </summary>
        public TreeFilterOptions FilterOptions { get; set; } = TreeFilterOptions.Default;

        /// <summary>
        /// Строка фильтра
        /// </summary>
        public string FilterString { get; set; } = string.Empty;

        ///<summary>
        /// Параметры обработки дерева
        ///</summary>
        public ClassificationTreeOptions Options { get; set; } = ClassificationTreeOptions.Default;
        #endregion
        #endregion
    }
}
