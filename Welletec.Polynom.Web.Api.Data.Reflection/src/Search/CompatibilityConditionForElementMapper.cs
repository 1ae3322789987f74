/*
 * Converts a wrapper compatibility condition for an element into the client model;
 * ToCompatibilityConditionForElement creates the model and delegates to Map. Map copies write
 * access, the enabled flag, the id as text, the element as a named object and the link definition
 * end, then walks the source's comparing conditions. Each comparing condition can feed two lists:
 * every one goes into ComparingConditions, and the enabled ones also leave a bare identity
 * reference in EnabledComparingConditionDefinitions.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using ApiCompatibilityConditionForElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForElement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ICompatibilityConditionForElement"/>
    /// </summary>
    public static class CompatibilityConditionForElementMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        public static void Map(this ICompatibilityConditionForElement dest,
            ApiCompatibilityConditionForElement source,
            IPropertyValueContainer container)
        {
            if (source == default)
            {
                return;
            }

            HaveWriteAccessMapper.Map(dest, source);
            dest.Enabled = source.Enabled;
            // The id is stored in its string form, whatever type the source uses for it.
            dest.Id = source.Id.ToString();
            dest.Element = source.Element.ToNamedObject();
            dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToLinkDefinitionEnd();
            // Both target lists are appended to without null checks, so the model must already
            // hold them, and source order is kept. Example: conditions X (enabled) and Y
            // (disabled) give ComparingConditions [X, Y] and EnabledComparingConditionDefinitions
            // [X].
            foreach (var comparingCondition in source.ComparingConditions)
            {
                dest.ComparingConditions.Add(comparingCondition.ComparingConditionDefinition.ToComparingCondition());
                if (comparingCondition.IsEnabled)
                {
                    // Only the definition's identity fields go into this plain IdentifiableObject,
                    // not the full condition model.
                    var conditionDefinition = new IdentifiableObject();
                    IdentifiableObjectMapper.Map(conditionDefinition, comparingCondition.ComparingConditionDefinition);
                    dest.EnabledComparingConditionDefinitions.Add(conditionDefinition);
                }
            }
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        /// <returns>Модель</returns>
        public static ICompatibilityConditionForElement ToCompatibilityConditionForElement(
            this ApiCompatibilityConditionForElement source,
            IPropertyValueContainer container)
        {
            var result = new CompatibilityConditionForElement();
            Map(result, source, container);
            return result;
        }
    }
}
