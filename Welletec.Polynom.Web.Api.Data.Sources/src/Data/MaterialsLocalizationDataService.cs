/*
 * Looks up a translated text for a parameter name in a two-column table held on one element, and
 * falls back to a value supplied by the caller. The public GetTranslateValue calls the private
 * overload, which first loads or refreshes the cached element and its "@TD_Parameters" table. It
 * then matches rows on the text in column 0 and returns the text in column 1.
 */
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
        private ITablePropertyValueData _apiMaterialsParametersTable;
        /// <summary>
        /// Параметры элемента GUI материала
        /// </summary>
        private IElement _apiMaterialGuiParameters;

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
            // The cached table is reused only while the cached element still reports itself valid;
            // in every other case both fields are read again from the session.
            if (_apiMaterialsParametersTable != null)
            {
                // проверка не удален ли элемент локализации
                if (_apiMaterialGuiParameters?.IsValid() ?? false)
                {
                    return;
                }
            }

            var guid = new Guid(GuidString);
            _apiMaterialGuiParameters = Session.Objects.Get<IElement>(guid);
            if (_apiMaterialGuiParameters == null)
            {
                // Clears the table so that callers treat a missing element as "no translations"
                // rather than reading rows from an element that is gone.
                _apiMaterialsParametersTable = null;
                return;
            }

            var propertyValue = _apiMaterialGuiParameters.GetPropertyValue("@TD_Parameters");
            if (!(propertyValue is ITablePropertyValue tablePropertyValue))
            {
                return;
            }
            _apiMaterialsParametersTable = tablePropertyValue.ToValueData() as ITablePropertyValueData;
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

            // Runs on every lookup, so an element deleted since the last call forces a reload
            // before any rows are read.
            LoadMaterialsGuiParametersTable();
            if (_apiMaterialsParametersTable == null)
            {
                return string.Empty;
            }

            // An empty string signals "not found"; for example, a name present in no row's column
            // 0 returns string.Empty here.
            if (_apiMaterialsParametersTable.Value.All(a => (a[0] as IStringPropertyValue).Value != parameterName))
            {
                return string.Empty;
            }
            var material = _apiMaterialsParametersTable.Value
                                                          .FirstOrDefault(a => (a[0] as IStringPropertyValue).Value == parameterName);
            if (material == null)
            {
                return string.Empty;
            }

            // Column 1 of the matched row holds the translated text.
            return (material[1] as IStringPropertyValue).Value;
        }

        /// <summary>
        /// Returns defaultValue whenever the lookup gives null or empty, including a missing name,
        /// a missing table or a row whose translation is blank; for example, ("Density", "Density")
        /// returns "Density" if no row matches.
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
