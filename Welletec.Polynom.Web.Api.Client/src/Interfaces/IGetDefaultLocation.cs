using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Запрос метода <see cref="IConstructorControllerApi.GetDefaultLocation(IGetDefaultLocation)"/>.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetDefaultLocation))]
public interface IGetDefaultLocation : IIdentifierRequest
{
}
