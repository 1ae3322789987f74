using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Модель дубликата для результата поиска.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SearchDuplicateItem))]
public interface ISearchDuplicateItem : IClassifiableObject, IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveAccessRight, IHaveIcon, INamedObject, IHaveName
{
    /// <summary>
    /// Параметр проверки дубликата.
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// Является ли оригинальным объектом.
    /// </summary>
    public bool IsOriginal { get; set; }
}
