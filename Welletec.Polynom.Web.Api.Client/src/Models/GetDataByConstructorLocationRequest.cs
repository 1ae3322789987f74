using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetDataByConstructorLocation(IGetDataByConstructorLocationRequest)"/>.
    /// </summary>
    public class GetDataByConstructorLocationRequest : IGetDataByConstructorLocationRequest
    {
        /// <inheritdoc/>
        public string Location { get; set; } = string.Empty;
    }
}
