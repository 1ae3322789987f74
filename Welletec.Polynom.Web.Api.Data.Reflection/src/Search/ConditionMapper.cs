using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using ApiCondition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICondition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ICondition"/>
    /// </summary>
    public static class ConditionMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        public static void Map(this ICondition dest,
            ApiCondition source,
            IPropertyValueContainer container)
        {
            // A null source leaves dest unchanged.
            if (source == default)
            {
                return;
            }

            // Only write access is copied, because the base condition carries no other mapped
            // data.
            HaveWriteAccessMapper.Map(dest, source);
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <param name="container">Опциональный контейнер для хранения загруженных или созданых объектов</param>
        /// <returns>Модель</returns>
        public static ICondition ToCondition(
            this ApiCondition source,
            IPropertyValueContainer container)
        {
            // Always returns a new instance, even when source is null.
            var result = new Condition();
            Map(result, source, container);
            return result;
        }
    }
}
