using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Запрос метода <see cref="IConstructorControllerApi.GetDefaultLocation(IGetDefaultLocation)"/>.
    /// </summary>
    public class GetDefaultLocation : IdentifierRequest, IGetDefaultLocation
    {
    }
}
