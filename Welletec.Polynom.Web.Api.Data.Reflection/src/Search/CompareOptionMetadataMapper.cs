using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ApiCompareOptionMetadata = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompareOptionMetadata;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ICompareOptionMetadata"/>
    /// </summary>
    public static class CompareOptionMetadataMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        public static void Map(this ICompareOptionMetadata dest,
            ApiCompareOptionMetadata source)
        {
            // A null source leaves Option and DisplayName at their defaults.
            if (source == default)
            {
                return;
            }

            dest.Option = source.Option;
            dest.DisplayName = source.DisplayName;
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <returns>Модель</returns>
        public static ICompareOptionMetadata ToCompareOptionMetadata(this ApiCompareOptionMetadata source)
        {
            // Always returns a new instance, even when source is null.
            var result = new CompareOptionMetadata();
            Map(result, source);
            return result;
        }
    }
}
