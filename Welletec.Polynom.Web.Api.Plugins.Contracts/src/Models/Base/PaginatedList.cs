using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
	public class PaginatedList<T> : Paginated, IPaginatedList<T>
	{
		public List<T> Items { get; set; } = new();

		public PaginatedList()
		{
			PageNumber = 0;
			PageSize = 0;
			TotalCount = 0;
			Items = new List<T>();
		}

		public PaginatedList( List<T> items, int totalCount, int pageNumber, int pageSize )
		{
			PageNumber = pageNumber;
			PageSize = pageSize;

			// With pageSize 0 or less, TotalPages stays 0 and the division by zero is avoided. For
			// example, 25 items at 10 per page give 3 pages.
			if ( pageSize > 0 )
				TotalPages = (int)Math.Ceiling( totalCount / (double)pageSize );

			TotalCount = totalCount;
			Items = items;

			// Page numbers start at 1, so page 1 has no previous page. Page 0 stands for every item
			// unpaged, so it has no next page.
			HasPreviousPage = PageNumber > 1;
			HasNextPage = PageNumber > 0 && PageNumber < TotalPages;
		}

		/// <summary>
		/// For callers that know if more data exists without an exact page count. HasNextPage is
		/// taken as given.
		/// </summary>
		public PaginatedList( List<T> items, int totalCount, int pageNumber, int pageSize, bool hasNextPage )
		{
			PageNumber = pageNumber;
			PageSize = pageSize;

			if ( pageSize > 0 )
				TotalPages = (int)Math.Ceiling( totalCount / (double)pageSize );

			TotalCount = totalCount;
			Items = items;

			HasPreviousPage = PageNumber > 1;
			HasNextPage = hasNextPage;
		}
    }

    /// <summary>
    /// Builds one page from a collection that is already in memory.
    /// </summary>
    public static class PaginatedListFactory
    {
		/// <summary>
		/// Сопоставление коллекции объектов коллекции с другим типом.
		/// </summary>
		/// <typeparam name="TIn">Тип объектов для сопоставления.</typeparam>
		/// <typeparam name="TOut">Тип результата сопоставления.</typeparam>
		/// <param name="source">Коллекция объектов.</param>
		/// <param name="pageNumber">Если номер страницы задан положительным числом, то выполняется постраничная выборка. Положительное число задающее размер страницы постраничной выборки.</param>
		/// <param name="pageSize">Положительное число задающее размер страницы постраничной выборки.</param>
		/// <param name="map">Функция преобразования.</param>
		/// <param name="cancellationToken">Токен для отмены операции.</param>
		/// <returns></returns>
        public static PaginatedList<TOut> CreatePaginatedList<TIn, TOut>( this IReadOnlyCollection<TIn> source, int pageNumber, int pageSize, Func<TIn, TOut> map, CancellationToken cancellationToken )
		{
			// TotalCount always reflects the whole source, even when only one page is mapped.
			var totalCount = source.Count();
			
            var items = new List<TOut>();

            // Both values must be positive to take a page. Otherwise every item is mapped.
            if ( pageNumber >= 1 && pageSize > 0 )
            {
                // Zero-based index range [start, end). For example, page 2 of size 10 covers
                // indices 10 to 19.
                var start = (pageNumber - 1) * pageSize;
                var end = start + pageSize;
                var index = -1;
                
				foreach ( var item in source )
                {
                    // Cancellation stops early without throwing, so the list may hold fewer items
                    // than the page should.
                    if ( cancellationToken.IsCancellationRequested )
                        break;
					
					index++;

					if ( index < start )
						continue;

					// Stops once the page is full, so items after the page are never visited.
					if ( index >= end )
						break;

					items.Add( map( item ) );
                }
            }
			else
			{
				// The whole set is treated as a single page of totalCount items.
				pageSize = totalCount;
				pageNumber = 1;
				
				foreach ( var item in source )
                {
                    if ( cancellationToken.IsCancellationRequested )
                        break;

					items.Add( map( item ) );
                }
			}
			
            return new PaginatedList<TOut>( items, totalCount, pageNumber, pageSize );
        }
    }
}
