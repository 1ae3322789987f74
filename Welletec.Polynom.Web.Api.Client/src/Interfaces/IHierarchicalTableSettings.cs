using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Настройки иерархических таблиц
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(HierarchicalTableSettings))]
public interface IHierarchicalTableSettings : IMeasureEntityContainer, IAccessControlObject
{
  /// <summary>
  /// Наследовать настройку от родительского объекта
  /// </summary>
  bool Inherit { get; set; }

  /// <summary>
  /// Родительский объект, от которого используется наследование.
  /// </summary>
  IClassifiableObject? InheritedFrom { get; set; }

  /// <summary>
  /// Является ли элемент переопределенным
  /// </summary>
  bool IsOverridden { get; set; }

  /// <summary>
  /// Информация о доступных столбцах и их параметрах для для одной основной классификации
  /// </summary>
  List<ITableColumnDefinition> TableColumnDefinitions { get; set; }
}
