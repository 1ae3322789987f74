using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Структура ответа на команду импорта узлов Избранного
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ImportFavoritesResponse))]
public interface IImportFavoritesResponse
{
  /// <summary>
  /// Количество загруженных экземпляров элементов
  /// </summary>
  int ElementsImported { get; set; }

  /// <summary>
  /// Количество загруженных групп
  /// </summary>
  int GroupsImported { get; set; }

  /// <summary>
  /// Загруженные узлы
  /// </summary>
  List<IImportFavoritesNode> ImportedNodes { get; set; }

  /// <summary>
  /// Сообщения о загрузке узлов
  /// </summary>
  List<string> ImportMessages { get; set; }

  /// <summary>
  /// Общее количество элементов
  /// </summary>
  int TotalElements { get; set; }

  /// <summary>
  /// Общее количество групп
  /// </summary>
  int TotalGroups { get; set; }
}
