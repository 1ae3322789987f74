using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IMeasurementWorksControllerApi.GetFilterColumnValues(IGetFilterColumnValuesRequest)"/>.
    /// </summary>
    public class GetFilterColumnValuesRequest : IGetFilterColumnValuesRequest
    {
        /// <inheritdoc/>
        public IIdentifiableObject? ElementGroup { get; set; }

        /// <inheritdoc/>
        public List<IGetTestFilterValuesRequest> Tables { get; set; } = new List<IGetTestFilterValuesRequest>();
    }
}
