/*
 * Copies comparison-operation metadata from the wrapper interface into the client model: Map fills
 * an existing model, and ToCompareOperationMetadata creates a new CompareOperationMetadata and
 * delegates to Map. A null source leaves the target untouched, so the factory then returns an
 * empty model rather than null.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ApiCompareOperationMetadata = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICompareOperationMetadata;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга <see cref="ICompareOperationMetadata"/>
    /// </summary>
    public static class CompareOperationMetadataMapper
    {
        /// <summary>
        /// Заполнение входной модели
        /// </summary>
        /// <param name="dest">Целевая модель</param>
        /// <param name="source">ApiObject</param>
        public static void Map(this ICompareOperationMetadata dest,
            ApiCompareOperationMetadata source)
        {
            if (source == default)
            {
                return;
            }

            dest.Operation = source.Operation;
            dest.IsNullValue = source.IsNullValue;
            dest.DisplayName = source.DisplayName;

            // Each option is converted on its own and appended, so the target's
            // CompareOptionsMetadata must already be a non-null collection. Existing entries are
            // kept, so mapping twice into the same model duplicates the options.
            foreach (var metadata in source.CompareOptionsMetadata)
            {
                dest.CompareOptionsMetadata.Add(metadata.ToCompareOptionMetadata());
            }
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">ApiObject</param>
        /// <returns>Модель</returns>
        public static ICompareOperationMetadata ToCompareOperationMetadata(this ApiCompareOperationMetadata source)
        {
            var result = new CompareOperationMetadata();
            Map(result, source);
            return result;
        }
    }
}
