using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using ApiComparingConditionForPropValue = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionForPropValue;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="IComparingConditionForPropValue"/>
    /// </summary>
    public static class ComparingConditionForPropValueMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        public static void Map(this IComparingConditionForPropValue dest,
            ApiComparingConditionForPropValue source,
            IPropertyValueContainer container)
        {
            // A null source leaves dest unchanged, so the To method yields an empty condition
            // instead of null.
            if (source == default)
            {
                return;
            }

            HaveNameMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.IsMandatory = source.IsMandatory;
            dest.IsEnabled = source.IsEnabled;
            // The container is optional. When it is given, property values loaded or created here
            // are kept in it, so repeated references can resolve to the same stored object.
            dest.PropertyValue = source.PropertyValue.ToIdentifiableObjectRef(container);
            // The definition comes from a method call on the source rather than a property, and it
            // is mapped together with its items.
            dest.PropertyDefinition = source.GetPropertyDefinition().ToPropertyDefinitionWithItems();
            dest.ComparingConditionDefinition = source.ComparingConditionDefinition.ToComparingConditionDefinition();
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        /// <returns>Модель</returns>
        public static IComparingConditionForPropValue ToComparingConditionForPropValue(
            this ApiComparingConditionForPropValue source,
            IPropertyValueContainer container)
        {
            // Always returns a new instance, even when source is null.
            var result = new ComparingConditionForPropValue();
            Map(result, source, container);
            return result;
        }
    }
}
