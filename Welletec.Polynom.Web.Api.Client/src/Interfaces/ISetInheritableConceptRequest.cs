using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на установку признака "Наследуется" для указанного назначенного концепта.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetInheritableConceptRequest))]
public interface ISetInheritableConceptRequest : IWebApiRequest
{
    /// <summary>
    /// Назначенный концепт, признак наследования которого нужно установить.
    /// </summary>
    IIdentifiableObject AppointedConcept { get; set; }

    /// <summary>
    /// Значение "Наследуется" для данного концепта.
    /// </summary>
    bool IsInheritable { get; set; }
}
