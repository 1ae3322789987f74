using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IConstructorControllerApi.GetDataByConstructorLocation(IGetDataByConstructorLocationRequest)"/>.
    /// </summary>
    public class GetDataByConstructorLocationResponse : IGetDataByConstructorLocationResponse
    {
        /// <inheritdoc/>
        public IIdentifiableObject? Group { get; set; }

        /// <inheritdoc/>
        public string Location { get; set; } = string.Empty;

        /// <inheritdoc/>
        public Dictionary<string, string> PropertyValues { get; set; } = new Dictionary<string, string>();
    }
}
