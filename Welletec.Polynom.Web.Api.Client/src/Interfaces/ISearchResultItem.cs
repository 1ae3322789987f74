using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Общая модель для элемента результата поиска.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchResultItem))]
public interface ISearchResultItem : IApplicableObject, IClassifiableObject
{
    /// <summary>
    /// Список внутренних объектов для этого элемента.
    /// </summary>
    List<ISearchResultItem>? InnerObjects { get; set; }

    /// <summary>
    /// Имя свойства.
    /// </summary>
    string? PropertyName { get; set; }

    /// <summary>
    /// Значение свойства.
    /// </summary>
    string? PropertyValue { get; set; }
}
