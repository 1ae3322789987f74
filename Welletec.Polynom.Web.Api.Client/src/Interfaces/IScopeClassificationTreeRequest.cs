using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, возвращающего разделы классификации по переданным спискам доступных областей.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ScopeClassificationTreeRequest))]
public interface IScopeClassificationTreeRequest : IClassificationTreeRequest
{
    /// <summary>
    /// Список текущих контекстов поиска для классификации.
    /// </summary>
    List<IScopeData> Scopes { get; set; }

    /// <summary>
    /// Нужно использовать экземпляр ссылки.
    /// </summary>
    bool UseLinkInstance { get; set; }
}
