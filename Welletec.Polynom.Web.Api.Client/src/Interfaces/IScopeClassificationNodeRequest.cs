using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Тело запроса на получение всех классифицированных областей для переданного узла.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ScopeClassificationNodeRequest))]
public interface IScopeClassificationNodeRequest : IWebApiRequest
{
    /// <summary>
    /// Объект в виде узла.
    /// </summary>
    IIdentifiableObject NodeObject { get; set; }
}
