using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Contract for a role row in a restricted list's access table. Value marks whether the role is
/// selected. FallBackToBaseType lets unknown discriminators deserialize as RestrictedListRole.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RestrictedListRole))]
public interface IRestrictedListRole : IIdentifiableObject, IHaveWriteAccess, IAccessControlObject
{
    /// <summary>
    /// Наименование роли.
    /// </summary>
    string? Name { get; set; }

    /// <summary>
    /// Ссылочный список.
    /// </summary>
    IIdentifiableObject? RestrictedList { get; set; }

    /// <summary>
    /// Роль.
    /// </summary>
    IIdentifiableObject? Role { get; set; }

    /// <summary>
    /// Признак выбора роли.
    /// </summary>
    bool Value { get; set; }
}
