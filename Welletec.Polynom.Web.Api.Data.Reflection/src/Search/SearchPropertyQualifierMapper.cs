/*
 * Maps a wrapper property qualifier to the search qualifier client model, copying only identity
 * and write-access data through the shared base mappers. Map fills an existing model.
 * ToSearchPropertyQualifier creates a SearchPropertyQualifier and delegates to Map, so a null
 * source yields an empty model rather than null.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IPropertyQualifier = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyQualifier;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ISearchPropertyQualifier"/>
    /// </summary>
    public static class SearchPropertyQualifierMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        public static void Map(this ISearchPropertyQualifier dest,
            IPropertyQualifier source)
        {
            // With a null source neither base mapper runs and the target keeps its current values.
            if (source == default)
            {
                return;
            }

            IdentifiableObjectMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <returns>Модель</returns>
        public static ISearchPropertyQualifier ToSearchPropertyQualifier(this IPropertyQualifier source)
        {
            var result = new SearchPropertyQualifier();
            Map(result, source);
            return result;
        }
    }
}
