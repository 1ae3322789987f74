using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.Collections.Generic;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Ответ метода <see cref="IConstructorControllerApi.GetExtraLocations(IGetExtraLocations)"/>.
    /// </summary>
    public class GetExtraLocationsResponse : IGetExtraLocationsResponse
    {
        /// <inheritdoc/>
        public IIdentifiableObject? Identifier { get; set; }

        /// <inheritdoc/>
        public List<string> ExtraLocations { get; set; } = new List<string>();
    }
}
