using System;
using System.Linq;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Data.Interfaces.Repository;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data
{
    public class MaterialsLocalizationDataService : DataService,
                                                    IMaterialsLocalizationDataService
    {
        #region Fields

        /// <summary>
        /// Guid локализации материалов
        /// </summary>
        private const string GuidString = "f4250f9b-4585-4f0e-a001-ddcdd7d42815";
        /// <summary>
        /// таблица параметров материала
        /// </summary>
        private ITablePropertyValueData _apiApiMaterialsParametersTable;
        /// <summary>
        /// Параметры элемента GUI материала
        /// </summary>
        private IElement _apiApiMaterialGuiParameters;

        #endregion

        #region Constructors

        public MaterialsLocalizationDataService(ISession session) : base(session)
        {
        }

        #endregion

        #region Methods


        /// <summary>
        /// Загружает таблицу локализации GUI материалов 
        /// </summary>
        private void LoadMaterialsGuiParametersTable()
        {
            // The cached table is reused only while the localization element still exists; if the
            // element was deleted, both fields are reloaded from the session.
            if (_apiApiMaterialsParametersTable != null)
            {
                // проверка не удален ли элемент локализации
                if (_apiApiMaterialGuiParameters?.IsValid() ?? false)
                {
                    return;
                }
            }

            var guid = new Guid(GuidString);
            _apiApiMaterialGuiParameters = Session.Objects.Get<IElement>(guid);
            if (_apiApiMaterialGuiParameters == null)
            {
                // Clearing the table makes every lookup return empty until the element appears
                // again.
                _apiApiMaterialsParametersTable = null;
                return;
            }

            var propertyValue = _apiApiMaterialGuiParameters.GetPropertyValue("@TD_Parameters");
            if (!(propertyValue is ITablePropertyValue tablePropertyValue))
            {
                // When the property is not a table, the previously cached table stays in place.
                return;
            }
            _apiApiMaterialsParametersTable = tablePropertyValue.ToValueData() as ITablePropertyValueData;
        }

        /// <summary>
        /// Получает текст переведенного свойства
        /// </summary>
        /// <param name="parameterName">имя параметра</param>
        /// <returns>перевод параметра</returns>
        private string GetTranslateValue(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                return string.Empty;
            }

            LoadMaterialsGuiParametersTable();
            if (_apiApiMaterialsParametersTable == null)
            {
                return string.Empty;
            }

            // Column 0 holds the parameter name and column 1 its translation; a row whose first
            // cell is not a string value throws here.
            if (_apiApiMaterialsParametersTable.Value.All(a => ((IStringPropertyValueData)(a[0] as IStringPropertyValue)).Value != parameterName))
            {
                return string.Empty;
            }
            // Only the first matching row is used when names repeat.
            var material = _apiApiMaterialsParametersTable.Value
                                                          .FirstOrDefault(a => ((IStringPropertyValueData)(a[0] as IStringPropertyValue)).Value == parameterName);
            if (material == null)
            {
                return string.Empty;
            }

            return ((IStringPropertyValueData)(material[1] as IStringPropertyValue)).Value;
        }

        /// <summary>
        /// An empty translation counts as missing, so both an unknown name and a blank stored text
        /// yield the default value.
        /// </summary>
        public string GetTranslateValue(string parameterName, string defaultValue)
        {
            var param = GetTranslateValue(parameterName);
            if (string.IsNullOrEmpty(param))
            {
                param = defaultValue;
            }

            return param;
        }

        #endregion
    }
}
