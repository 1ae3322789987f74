using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IConstructorControllerApi.GetColumnsInfo(IGetColumnsInfoRequest)"/>
    /// </summary>
    public class GetColumnsInfoResponse : IGetColumnsInfoResponse
    {
        /// <inheritdoc/>
        public List<ITableContract> Contracts { get; set; } = new List<ITableContract>();
    }
}
