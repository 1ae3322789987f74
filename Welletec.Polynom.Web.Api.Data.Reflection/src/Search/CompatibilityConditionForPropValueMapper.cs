using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Links;
using ApiCompatibilityConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForPropValue;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ICompatibilityConditionForPropValue"/>
    /// </summary>
    public static class CompatibilityConditionForPropValueMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        public static void Map(this ICompatibilityConditionForPropValue dest,
            ApiCompatibilityConditionForPropValue source,
            IPropertyValueContainer container)
        {
            // A null source leaves dest unchanged.
            if (source == default)
            {
                return;
            }

            HaveWriteAccessMapper.Map(dest, source);
            dest.Id = source.Id.ToString();
            dest.Enabled = source.Enabled;
            dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToLinkDefinitionEnd();
            // Each nested condition is mapped with the same container, so the property values it
            // loads share one store with the rest of the tree.
            foreach (var comparingCondition in source.ComparingConditions)
            {
                dest.ComparingConditions.Add(comparingCondition.ToComparingConditionForPropValue(container));
            }
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        /// <returns>Модель</returns>
        public static ICompatibilityConditionForPropValue ToCompatibilityConditionForPropValue(
            this ApiCompatibilityConditionForPropValue source,
            IPropertyValueContainer container)
        {
            // Always returns a new instance, even when source is null.
            var result = new CompatibilityConditionForPropValue();
            Map(result, source, container);
            return result;
        }
    }
}
