using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IMeasurementWorksControllerApi.GetFilteredColumnValues(IGetFilterColumnValuesRequest)"/>.
    /// </summary>
    public class GetFilteredColumnValuesResponse : PropertyOwnerContainer, IGetFilteredColumnValuesResponse
    {
        /// <inheritdoc/>
        public long TotalCombinations { get; set; }

        /// <inheritdoc/>
        public List<ITableFilterResult> Results { get; set; } = new List<ITableFilterResult>();
    }
}
