using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Interface for a double-valued enum property request. FallBackToBaseType means a payload with an
/// unregistered type discriminator deserializes as this interface's registered base handling
/// instead of throwing. Value is nullable, so a request can omit it.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumDoublePropertyValueRequest))]
public interface IEnumDoublePropertyValueRequest : IIdentifierRequest
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  double? Value { get; set; }
}

/// <summary>
/// Integer counterpart of the enum property value request. Value stays nullable so an absent number
/// is distinguishable from zero.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumIntPropertyValueRequest))]
public interface IEnumIntPropertyValueRequest : IIdentifierRequest
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  int? Value { get; set; }
}

/// <summary>
/// String enum property value request. Its shape matches IEnumStringPropertyValueRequest, so only
/// the registered derived type tells the two apart when serialized.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumPropertyValueRequest))]
public interface IEnumPropertyValueRequest : IIdentifierRequest
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  string? Value { get; set; }
}

/// <summary>
/// String enum request kept as its own contract. Renaming or merging it with
/// IEnumPropertyValueRequest would change which concrete type JSON maps to.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumStringPropertyValueRequest))]
public interface IEnumStringPropertyValueRequest : IIdentifierRequest
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  string? Value { get; set; }
}
#endregion

#region Подклассы IIdentifiableObject

/// <summary>
/// Enum item carrying a double value. Value is non-nullable here, unlike the request, so a missing
/// JSON field reads as 0.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumDoubleItem))]
public interface IEnumDoubleItem : IEnumWithDescriptionItem
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  double Value { get; set; }
}

/// <summary>
/// Enum item carrying an integer value. A missing field deserializes to 0, not null.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumIntItem))]
public interface IEnumIntItem : IEnumWithDescriptionItem
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  int Value { get; set; }
}

/// <summary>
/// Enum item carrying a string value. Value is declared non-nullable, but JSON without it still
/// leaves null at runtime.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumStringItem))]
public interface IEnumStringItem : IEnumWithDescriptionItem
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  string Value { get; set; }
}
#endregion

#region Подклассы IPropertyValue

#region IEnumDoublePropertyValue
/// <summary>
/// Property value whose Value is a full enum item, not a raw double, so the description travels
/// with it.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumDoublePropertyValue))]
public interface IEnumDoublePropertyValue : IPropertyValue
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  IEnumDoubleItem Value { get; set; }
}
#endregion

#region IEnumIntPropertyValue
/// <summary>
/// Property value holding an integer enum item rather than a bare int.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumIntPropertyValue))]
public interface IEnumIntPropertyValue : IPropertyValue
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  IEnumIntItem Value { get; set; }
}
#endregion

#region IEnumPropertyValue
/// <summary>
/// Unlike the other enum property values, this one holds a plain string instead of an item object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumPropertyValue))]
public interface IEnumPropertyValue : IPropertyValue
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  string Value { get; set; }
}
#endregion

#region IEnumStringPropertyValue
/// <summary>
/// Property value holding a string enum item with its description.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumStringPropertyValue))]
public interface IEnumStringPropertyValue : IPropertyValue
{
  /// <summary>
  /// Определяет значение
  /// </summary>
  IEnumStringItem Value { get; set; }
}
#endregion
#endregion

#region Подклассы IRowPropertyDefinitionItem
/// <summary>
/// Base for enum items that add a description. The typed enum items derive from this, so its one
/// registered derived type serves only plain described items.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumWithDescriptionItem))]
public interface IEnumWithDescriptionItem : IRowPropertyDefinitionItem
{
  /// <summary>
  /// Определяет описание значения перечисляемого типа
  /// </summary>
  string Description { get; set; }
}
#endregion

#region Подклассы IPropertyDefinition
#region IEnumDoublePropertyDefinition
/// <summary>
/// Definition listing the allowed double values. Items is nullable, so callers must handle a
/// missing list as well as an empty one.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumDoublePropertyDefinition))]
public interface IEnumDoublePropertyDefinition : IEnumWithDescriptionPropertyDefinition
{
  /// <summary>
  /// Определяет коллекцию возможных значений для данного свойства.
  /// Коллекция содержит описания значений с типом <see cref="IEnumDoubleItem"/>.
  /// </summary>
  /// <value>
  /// Коллекция возможных значений
  /// </value>
  List<IEnumDoubleItem>? Items { get; set; }
}
#endregion

#region IEnumIntPropertyDefinition
/// <summary>
/// Definition listing the allowed integer values. A null Items list must be handled apart from an
/// empty one.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumIntPropertyDefinition))]
public interface IEnumIntPropertyDefinition : IEnumWithDescriptionPropertyDefinition
{
  /// <summary>
  /// Определяет коллекцию возможных значений для данного свойства.
  /// Коллекция содержит описания значений с типом <see cref="IEnumIntItem"/>.
  /// </summary>
  /// <value>
  /// Коллекция возможных значений
  /// </value>
  List<IEnumIntItem>? Items { get; set; }
}
#endregion

#region IEnumStringPropertyDefinition
/// <summary>
/// Definition listing the allowed string values. A null Items list must be handled apart from an
/// empty one.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumStringPropertyDefinition))]
public interface IEnumStringPropertyDefinition : IEnumWithDescriptionPropertyDefinition
{
  /// <summary>
  /// Определяет коллекцию возможных значений для данного свойства.
  /// Коллекция содержит описания значений с типом <see cref="IEnumStringItem"/>.
  /// </summary>
  /// <value>
  /// Коллекция возможных значений
  /// </value>
  List<IEnumStringItem>? Items { get; set; }
}
#endregion

#region IEnumPropertyDefinition
/// <summary>
/// Unlike the typed definitions, this derives from ISimpleRowPropertyDefinition and its items are
/// IEnumPropertyDefinitionItem.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(EnumPropertyDefinition))]
public interface IEnumPropertyDefinition : ISimpleRowPropertyDefinition
{
  /// <summary>
  /// Определяет коллекцию возможных значений для данного свойства.
  /// Коллекция содержит описания значений с типом <see cref="IEnumPropertyDefinitionItem"/>.
  /// </summary>
  /// <value>
  /// Коллекция возможных значений
  /// </value>
  List<IEnumPropertyDefinitionItem>? Items { get; set; }
}
#endregion
#endregion
