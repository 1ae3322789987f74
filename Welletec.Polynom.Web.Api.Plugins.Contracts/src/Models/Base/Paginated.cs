/*
 * Paging metadata: page number and size, totals, and flags for the previous and next pages.
 * Callers set each value independently, and the class does no cross-checking.
 */
using Welletec.Polynom.Web.Api.Plugins.Contracts.Attributes;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base
{
    public class Paginated : IPaginated
    {
        public int PageNumber { get; set; }
		
        public int PageSize { get; set; }

        public int TotalPages { get; set; }
        public int TotalCount { get; set; }
        public bool HasPreviousPage { get; set; }
        public bool HasNextPage { get; set; }
    }
}
