using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, возвращающего все разделы классификации, вычисленные по переданным спискам доступных областей.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ScopeClassificationFilterItemsRequest))]
public interface IScopeClassificationFilterItemsRequest
{
    /// <summary>
    /// Список текущих контекстов поиска для классификации.
    /// </summary>
    List<IScopeData> Scopes { get; set; }
}
