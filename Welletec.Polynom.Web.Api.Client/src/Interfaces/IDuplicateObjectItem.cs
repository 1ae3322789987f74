/*
 * Identifiable item in a duplicate set, with write access and two selection flags.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Класс представляет объект для объединения дубликатов структурного объекта
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(DuplicateObjectItem))]
public interface IDuplicateObjectItem : IIdentifiableObject, IHaveWriteAccess
{
    bool IsChecked { get; set; }
    /// <summary>
    /// Separate from IsChecked, so an item can be both checked and original at once.
    /// </summary>
    bool IsOriginal { get; set; }
}
