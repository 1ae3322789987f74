using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IMeasurementWorksControllerApi.GetFilterColumn(IGetFilterColumnRequest)"/>.
    /// </summary>
    public class GetFilterColumnResponse : IGetFilterColumnResponse
    {
        /// <inheritdoc/>
        public List<IFactoryFilterTable> Tables { get; set; } = new List<IFactoryFilterTable>();
    }
}
