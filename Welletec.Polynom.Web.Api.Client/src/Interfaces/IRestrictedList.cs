using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Ссылочный список.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RestrictedList))]
public interface IRestrictedList : IHaveCode, IHaveDescription, IHaveWriteAccess, INamedObject, IAccessControlObject
{
    /// <summary>
    /// Признак обязательности выбора значения из списка.
    /// </summary>
    bool IsMandatory { get; set; }
}
