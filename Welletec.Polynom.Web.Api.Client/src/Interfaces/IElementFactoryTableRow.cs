/*
 * A designer table row that is itself an identifiable, write-access-checked property owner; its
 * Properties list carries the row's property references.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Строка таблицы, описанной в конструкторе изделий.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementFactoryTableRow))]
public interface IElementFactoryTableRow : IIdentifiableObject, IHaveAbsoluteCode, IHaveId, IHaveWriteAccess, IPropertyOwnerRef
{
    List<IPropertyRef> Properties { get; set; }
}
