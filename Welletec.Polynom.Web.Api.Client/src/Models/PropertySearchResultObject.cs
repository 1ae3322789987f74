using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Объект результатов поиска свойств
    /// </summary>
    public class PropertySearchResultObject : ClassifiableObject, IPropertySearchResultObject
    {
        #region Свойства
        #region public
        /// <summary>
        /// Применимость
        /// </summary>
        public Applicability Applicability { get; set; } = Applicability.Allowed;

        /// <summary>
        /// Вложенные объекты
        /// </summary>
        public List<IPropertySearchResultObject> InnerObjects { get; set; }

        /// <summary>
        /// Множественные классификации группы (для объектов группы анализа)
        /// </summary>
        public List<List<INamedObject>> MultiClassificationPaths { get; set; }

        /// <summary>
        /// Строка таблицы
        /// </summary>
        public INamedObject TableRow { get; set; }
        #endregion
        #endregion
    }
}
