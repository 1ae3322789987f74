using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на сброс индивидуализированных настроек объектов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ResetSettingsForUserRequest))]
public interface IResetSettingsForUserRequest : IWebApiRequest
{
    /// <summary>
    /// Базовый элемент структуры, для которого производится сброс настроек, вместе с его потомками.
    /// </summary>
    IIdentifiableObject StructureItem { get; set; }
}
