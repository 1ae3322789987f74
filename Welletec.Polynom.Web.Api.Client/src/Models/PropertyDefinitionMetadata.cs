using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Метаданные описаний свойств
    /// </summary>
    public class PropertyDefinitionMetadata : IPropertyDefinitionMetadata
    {
        #region Свойства
        #region public
        /// <summary>
        /// Коллекция значений операций сравнения
        /// </summary>
        public List<ICompareOperationMetadata> CompareOperationsMetadata { get; set; } = new List<ICompareOperationMetadata>();

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Является ли описание свойства сравнимым
        /// </summary>
        public bool IsComparable { get; set; }

        /// <summary>
        /// Тип свойства
        /// </summary>
        public PropertyType PropertyType { get; set; }
        #endregion
        #endregion
    }
}
