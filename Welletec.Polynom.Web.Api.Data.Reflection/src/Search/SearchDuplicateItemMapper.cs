using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Classification;
using IElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IElement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search
{
    /// <summary>
    /// Класс предоставляет методы расширения для маппинга элементов поиска дубликатов <see cref="ISearchDuplicateItem"/>
    /// </summary>
    public static class SearchDuplicateItemMapper
    {
        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="dest">Модель результата поиска дубликатов</param>
        /// <param name="source">Элемент</param>
        public static void Map(this ISearchDuplicateItem dest, IElement source)
        {
            // A null element leaves dest unchanged, and the To method then returns an empty item.
            if (source == default)
            {
                return;
            }

            // Only classification data is mapped, since the duplicate item adds no fields of its
            // own.
            ClassifiableObjectMapper.Map(dest, source);
        }

        /// <summary>
        /// Маппинг
        /// </summary>
        /// <param name="source">Элемент</param>
        /// <returns>Модель результата поиска дубликатов</returns>
        public static ISearchDuplicateItem ToSearchDuplicateItem(this IElement source)
        {
            var result = new SearchDuplicateItem();
            Map(result, source);
            return result;
        }
    }
}
