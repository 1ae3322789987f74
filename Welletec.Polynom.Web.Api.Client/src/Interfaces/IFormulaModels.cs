using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Step in locating a classification node. For an element, the chain starts from its owner group;
/// for a group, from the group itself. Returned values are partial paths, not full ones.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FindChildClassificationNodeRequest))]
public interface IFindChildClassificationNodeRequest : IWebApiRequest
{
  /// <summary>
  /// Объект, строящий цепочку узлов с учётом его фильтрации и не нахождения в "корзине":
  /// <para>— если ссылка — <see cref="IElement"/>, сперва строится структура по его группе <see cref="IElement.OwnerGroup"/>;</para>
  /// <para>— если ссылка — <see cref="IBaseGroup"/> сперва строится структура по ней.</para>
  /// </summary>
  /// <remarks>При запросе вложенных узлов <paramref name="OriginalObject"/> находится в <paramref name="ParentObject"/>.</remarks>
  IIdentifiableObject? OriginalObject { get; set; }

  /// <summary>
  /// Ссылка задает начало строящейся структуры дерева (требуется для очередного шага поиска). Т.е. <see cref="IWebApiResponse.Value"/> всех узлов, через которые потом идет обращение,
  /// нельзя воспринимать как полный путь.
  /// </summary>
  /// <remarks>При запросе вложенных узлов <paramref name="ParentObject"/> находится после <paramref name="OriginalObject"/> (перед ним ничего не указано, потому что это и так видно).</remarks>
  IIdentifiableObject? ParentObject { get; set; }
}

/// <summary>
/// Children of a formula tree node. It repeats IPaginatedRequest and IWebApiRequest, which are
/// already inherited through IFormulaTreeRequest.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FormulaTreeNodeChildrenRequest))]
public interface IFormulaTreeNodeChildrenRequest : IFormulaTreeRequest, IPaginatedRequest, IWebApiRequest
{
  /// <summary>
  /// Объект - узел, дочерние элементы которого необходимо получить
  /// </summary>
  IIdentifiableObject? NodeObject { get; set; }
}

/// <summary>
/// Formula tree request, which is itself paginated, unlike the favorites tree request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FormulaTreeRequest))]
public interface IFormulaTreeRequest : IPaginatedRequest, IWebApiRequest
{
  /// <summary>
  /// Опции фильтра дерева
  /// </summary>
  TreeFilterOptions FilterOptions { get; set; }

  /// <summary>
  /// Строка фильтра
  /// </summary>
  string? FilterString { get; set; }

  /// <summary>
  /// Опции дерева формул
  /// </summary>
  FormulaTreeOptions Options { get; set; }
}
#endregion

#region Подклассы IIdentifiableObject
/// <summary>
/// Formula. Parameters may list a different number of entries than the placeholders in Body.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Formula))]
public interface IFormula : IAccessControlObject, IHaveCode, IHaveDescription, IHaveId, INamedObject
{
  /// <summary>
  /// Определяет текст формулы вместе с описанием ее метода
  /// </summary>
  string? Body { get; set; }

  /// <summary>
  /// Ссылка на группу - владельца формулы
  /// </summary>
  IIdentifiableObject? OwnerGroup { get; set; }

  /// <summary>
  /// Определяет список параметров, задействованных в формуле. Может отличаться от количества параметров в <see cref="Body"/>.
  /// </summary>
  List<IFormulaParameter>? Parameters { get; set; }
}

/// <summary>
/// Formula parameter. Body is Position wrapped in dollar signs, so Position 3 gives "$3$". Changing
/// Position means changing Body to match.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FormulaParameter))]
public interface IFormulaParameter : IAccessControlObject, IHaveId, INamedObject
{
  /// <summary>
  /// Определяет текст параметра. Текст параметра равен <see cref="Position"/>, заключенному в знаки доллара ($). Например: для параметра со значением <see cref="Position"/> = 1, "Body" = $1$.
  /// </summary>
  string? Body { get; set; }

  /// <summary>
  /// Формула владелец параметра
  /// </summary>
  IIdentifiableObject? Formula { get; set; }

  /// <summary>
  /// Определяет позицию параметра в строке, которая является его частью.
  /// </summary>
  int Position { get; set; }
}
#endregion

#region Прочие модели
/// <summary>
/// Binds a computed property to its contract, definition and formula settings. Contract may be any
/// derived identifiable type.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FormulaPropertyValueItem))]
public interface IFormulaPropertyValueItem
{
  /// <summary>
  /// Ссылка на объект взаимоотношения. Может быть реализован через любой наследуемый тип.
  /// </summary>
  IIdentifiableObject? Contract { get; set; }

  /// <summary>
  /// Ссылка на объект-определение, которое используется для вычисляемого свойства
  /// </summary>
  IIdentifiableObject? Definition { get; set; }

  /// <summary>
  /// Определяет ссылку на элемент настроек этого вычисляемого свойства
  /// </summary>
  IPropertyFormulaInfo? PropertyFormulaInfo { get; set; }
}
#endregion

#region Подклассы IAccessControlObject
/// <summary>
/// Target of a computed property. A null Contract means the property is not tied to a relationship
/// name and type.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FormulaTargetQualifier))]
public interface IFormulaTargetQualifier : IAccessControlObject, IHaveName
{
  /// <summary>
  /// Определяет ссылку на взаимоотношение (<see cref="IConcept"/> или <see cref="IRelationshipType"/>) или <see langword="null"/>, если вычисляемое свойство не привязано к имени и типу взаимоотношения
  /// </summary>
  INamedObject? Contract { get; set; }

  /// <summary>
  /// Определяет является ли свойство продолжением взаимоотношения или переходом через вычисляемое свойство типа "Список"
  /// </summary>
  bool IsLinked { get; set; }

  /// <summary>
  /// Определяет тип целевого свойства
  /// </summary>
  PropertyType Type { get; set; }
}
#endregion
