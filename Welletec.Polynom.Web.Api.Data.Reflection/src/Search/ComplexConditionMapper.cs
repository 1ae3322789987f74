/*
 * Turns a wrapper search condition tree into the client model. Map copies write access, the
 * intersection type, the enabled flag and the id. It then sorts each child condition by runtime
 * type into one of four lists and recurses through ToComplexCondition for nested complex
 * conditions. The other child kinds go to their own mappers with the same container.
 * ToComplexCondition returns null for a null source, unlike the other factories here, and
 * otherwise creates a ComplexCondition and fills it.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ApiComplexCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComplexCondition;
using ApiSimpleCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition;
using ApiCompatibilityConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForPropValue;
using ApiCompatibilityConditionForElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompatibilityConditionForElement;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="IComplexCondition"/>
    /// </summary>
    public static class ComplexConditionMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        public static void Map(this IComplexCondition dest,
            ApiComplexCondition source,
            IPropertyValueContainer container)
        {
            if (source == default)
            {
                return;
            }

            HaveWriteAccessMapper.Map(dest, source);
            // The cast goes by numeric value, so the wrapper and client enums must keep the same
            // underlying numbers for each member.
            dest.IntersectionType = (IntersectionType)source.IntersectionType;
            dest.Enabled = source.Enabled;
            dest.Id = source.Id.ToString();
            foreach (var condition in source.Conditions)
            {
                // The first matching case wins, so an object implementing several of these
                // interfaces lands only in the earliest list. A child matching no case is dropped
                // without notice.
                switch (condition)
                {
                    case ApiSimpleCondition simpleCondition:
                        // Each list is created on first use only, so a kind with no children stays
                        // null rather than empty, and readers must handle null.
                        dest.SimpleConditions ??= [];
                        dest.SimpleConditions.Add(simpleCondition.ToSimpleCondition(container));
                        break;
                    case ApiComplexCondition complexCondition:
                        dest.ComplexConditions ??= [];
                        // Recursion depth follows the nesting depth of the source tree.
                        dest.ComplexConditions.Add(complexCondition.ToComplexCondition(container));
                        break;
                    case ApiCompatibilityConditionForPropValue compatibilityConditionForPropValue:
                        dest.PropValueConditions ??= [];
                        dest.PropValueConditions.Add(compatibilityConditionForPropValue.ToCompatibilityConditionForPropValue(container));
                        break;
                    case ApiCompatibilityConditionForElement compatibilityConditionForElement:
                        dest.ElementConditions ??= [];
                        dest.ElementConditions.Add(compatibilityConditionForElement.ToCompatibilityConditionForElement(container));
                        break;
                }
            }
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        /// <returns>Модель</returns>
        public static IComplexCondition ToComplexCondition(
            this ApiComplexCondition source,
            IPropertyValueContainer container)
        {
            if (source == default)
            {
                return default;
            }

            var result = new ComplexCondition();
            Map(result, source, container);
            return result;
        }
    }
}
