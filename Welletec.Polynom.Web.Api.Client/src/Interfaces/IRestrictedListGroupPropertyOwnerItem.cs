using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об одном элементе ссылочного списка в группе свойств с заданным объектом-владельцем.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RestrictedListGroupPropertyOwnerItem))]
public interface IRestrictedListGroupPropertyOwnerItem : IIdentifiableObject, IHaveWriteAccess, IAccessControlObject
{
    /// <summary>
    /// Для какого объекта владеет группой.
    /// </summary>
    INamedObject? GroupPropertyOwner { get; set; }

    /// <summary>
    /// Кокретный ссылочный список, заполняющий свойства.
    /// </summary>
    INamedObject? RestrictedList { get; set; }

    /// <summary>
    /// Значение свойства - значения из ссылочного списка.
    /// </summary>
    bool Value { get; set; }
}
