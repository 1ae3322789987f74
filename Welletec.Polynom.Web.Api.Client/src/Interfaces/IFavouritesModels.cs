using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Children of a favorites node. Send null NodeObject to get the root items.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesTreeNodeChildrenRequest))]
public interface IFavoritesTreeNodeChildrenRequest : IFavoritesTreeRequest, IPaginatedRequest
{
  /// <summary>
  /// Объект - узел, дочерние элементы которого необходимо получить. При получении корневых объектов в параметре необходимо указать <see langword="null"/>
  /// </summary>
  IIdentifiableObject? NodeObject { get; set; }
}

/// <summary>
/// Favorites tree request with filter and tree options but no paging. Paging comes only through the
/// children request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesTreeRequest))]
public interface IFavoritesTreeRequest : IWebApiRequest
{
  /// <summary>
  /// Опции фильтра дерева, в том числе <see cref="TreeFilterOptions.ShowForeignV6"/>
  /// </summary>
  TreeFilterOptions FilterOptions { get; set; }

  /// <summary>
  /// Строка фильтра
  /// </summary>
  string? FilterString { get; set; }

  /// <summary>
  /// Опции дерева избранного
  /// </summary>
  FavoritesTreeOptions Options { get; set; }
}
#endregion

#region Подклассы IIdentifiableObject
/// <summary>
/// Favorites catalog. Path is filled only in search results, so it is null when browsing.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesCatalog))]
public interface IFavoritesCatalog : IClassifiableObject, IFavoritesStructureItem, IHaveId
{
  /// <summary>
  /// Количество элементов в дереве избранного
  /// </summary>
  int Count { get; set; }

  /// <summary>
  /// Этот элемент является объектом в избранном?
  /// </summary>
  bool? IsEntry { get; set; }

  /// <summary>
  /// Путь к элементу. Указывается только для поиска.
  /// </summary>
  List<INamedObject>? Path { get; set; }
}

/// <summary>
/// Favorites group. IsEntry is documented as always false for a group.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesGroup))]
public interface IFavoritesGroup : IClassifiableGroup, IFavoritesStructureItem, IHaveId
{
  /// <summary>
  /// Это свойство предназначено для общего использования, по умолчанию false. Для группы избранных объектов всегда <see langword="false"/>.
  /// </summary>
  bool? IsEntry { get; set; }
}

/// <summary>
/// Object placed in favorites. OwnerGroup refers to its group. Path is only set in search results.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FavoritesItem))]
public interface IFavoritesItem : IApplicableObject, IClassifiableObject
{
  /// <summary>
  /// Ссылка на группу <see cref="FavoritesGroup"/>, в которой находится объект
  /// </summary>
  IIdentifiableObject? OwnerGroup { get; set; }

  /// <summary>
  /// Путь к элементу. Указывается только для поиска.
  /// </summary>
  List<INamedObject>? Path { get; set; }
}
#endregion

#region Подклассы IPropertyValueOwner
/// <summary>
/// Registered to Models.File to avoid a clash with System.IO.File. Size is an int, so byte counts
/// are capped at int.MaxValue, about 2 GiB.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Models.File))]
public interface IFile : IHaveId, INamedObject, IPropertyValueOwner
{
  /// <summary>
  /// Определяет дату создания файла
  /// </summary>
  DateTime CreationDate { get; set; }

  /// <summary>
  /// Определяет расширение файла
  /// </summary>
  string? Extension { get; set; }

  /// <summary>
  /// Объект-владелец файла
  /// </summary>
  IIdentifiableObject? FilesOwner { get; set; }

  /// <summary>
  /// Определяет дату последней модификации файла
  /// </summary>
  DateTime ModificationDate { get; set; }

  /// <summary>
  /// Определяет размер файла (в байтах)
  /// </summary>
  int Size { get; set; }
}
#endregion
