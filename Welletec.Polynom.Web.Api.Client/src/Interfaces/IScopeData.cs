using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об области видимости.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ScopeData))]
public interface IScopeData
{
    /// <summary>
    /// Данные об идентификаторе объекта.
    /// </summary>
    Optional<IIdentifiableObject?> Identifier { get; set; }

    /// <summary>
    /// Путь до ветви в дереве структуры, которая является областью видимости текущего объекта.
    /// </summary>
    Optional<string?> Location { get; set; }
}
