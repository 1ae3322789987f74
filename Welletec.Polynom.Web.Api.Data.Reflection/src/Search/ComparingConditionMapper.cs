/*
 * Builds a comparing-condition client model from a wrapper comparing-condition definition.
 * Identity, name and write access are copied through the shared base mappers, then the flags.
 * Finally the same definition is converted again into the nested ComparingConditionDefinition.
 * ToComparingCondition creates a ComparingCondition and delegates to Map, so a null source yields
 * an empty model rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using ApiComparingConditionDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="IComparingCondition"/>
    /// </summary>
    public static class ComparingConditionMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        public static void Map(this IComparingCondition dest,
            ApiComparingConditionDefinition source)
        {
            // A null source returns before any field is written, leaving the target as it was.
            if (source == default)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            dest.IsMandatory = source.IsMandatory;
            dest.IsEnabled = source.IsMandatory;
            // The single source object feeds both the condition's own identity fields and its
            // nested definition model.
            dest.ComparingConditionDefinition = source.ToComparingConditionDefinition();
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <returns>Модель</returns>
        public static IComparingCondition ToComparingCondition(this ApiComparingConditionDefinition source)
        {
            var result = new ComparingCondition();
            Map(result, source);
            return result;
        }
    }
}
