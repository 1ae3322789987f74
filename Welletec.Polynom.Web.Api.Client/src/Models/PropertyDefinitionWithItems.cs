using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Описание свойства, со списком доступных значений
    /// </summary>
    public class PropertyDefinitionWithItems : PropertyDefinition, IPropertyDefinitionWithItems
    {
        #region Свойства
        #region public
        /// <summary>
        /// Варианты
        /// </summary>
        public List<IEnumBoolItem> EnumBoolItems { get; set; }

        /// <summary>
        /// Варианты
        /// </summary>
        public List<IEnumDoubleItem> EnumDoubleItems { get; set; }

        /// <summary>
        /// Варианты
        /// </summary>
        public List<IEnumIntItem> EnumIntItems { get; set; }

        /// <summary>
        /// Варианты
        /// </summary>
        public List<IEnumPropertyDefinitionItem> EnumItems { get; set; }

        /// <summary>
        /// Варианты
        /// </summary>
        public List<IEnumStringItem> EnumStringItems { get; set; }

        /// <summary>
        /// Единицы измерения
        /// </summary>
        public List<IMeasureUnit> MeasureUnits { get; set; }

        /// <summary>
        /// Варианты
        /// </summary>
        public List<ISetPropertyDefinitionItem> SetItems { get; set; }

        /// <summary>
        /// Описания колонок
        /// </summary>
        public List<IPropertyDefinition> TableColumns { get; set; }
        #endregion
        #endregion
    }
}
