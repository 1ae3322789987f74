using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, возвращающего раздел классификации по переданным спискам доступных областей и узлу классификации.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ScopeClassificationNodeChildrenRequest))]
public interface IScopeClassificationNodeChildrenRequest : IScopeClassificationTreeRequest
{
    /// <summary>
    /// Последний порядковый индекс элемента классификации.
    /// </summary>
    int EndIndex { get; set; }

    /// <summary>
    /// Объект, узел которого является родительским в запрашиваемом разделе.
    /// </summary>
    IIdentifiableObject ParentNodeObject { get; set; }

    /// <summary>
    /// Первый порядковый индекс элемента классификации.
    /// </summary>
    int StartIndex { get; set; }
}
