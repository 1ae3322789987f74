using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Связь
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Link))]
public interface ILink : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, INamedObject, IHaveName
{
  /// <summary>
  /// Конец определения связи, через который осуществляется переход для данной связи.
  /// Для целевого перехода содержит второй конец определения связи.
  /// </summary>
  IIdentifiableObject? LinkDefinitionEnd { get; set; }

  /// <summary>
  /// Конец определения связи, противоположный переходу для данной связи.
  /// Для целевого перехода Null.
  /// </summary>
  IIdentifiableObject? LinkDefinitionOtherEnd { get; set; }

  /// <summary>
  /// Список объектов на связи. Данное свойства возвращается только при запросе связей объекта,
  /// т.е. если связь в свернутом состоянии, свойство будет содержать значение Null.
  /// Проконтролировать количество объектов всегда можно в свойстве LinkedItemsCount. В случае необходимости
  /// списка объектов, не помещающихся в одном ответе, можно воспользоваться пагинированным методом
  /// получения списка объектов на связи.
  /// </summary>
  List<ILinkable>? LinkedItems { get; set; }

  /// <summary>
  /// Количество объектов на связи
  /// </summary>
  int LinkedItemsCount { get; set; }

  /// <summary>
  /// Узел, информацию о котором необходимо получить (его выходящие связи).
  /// </summary>
  IIdentifiableObject? SourceLinkedItem { get; set; }
}
