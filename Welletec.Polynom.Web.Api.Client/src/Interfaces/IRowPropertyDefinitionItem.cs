using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об определении свойства одной строки таблиц в составе типового элемента.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RowPropertyDefinitionItem))]
public interface IRowPropertyDefinitionItem : IIdentifiableObject, IHaveId, IHaveWriteAccess, IAccessControlObject
{
    /// <summary>
    /// Позицию строки в таблице свойств.
    /// </summary>
    int Position { get; set; }
}
