using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Request for all measure entities in a named storage.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAllMeasureEntityRequest))]
public interface IGetAllMeasureEntityRequest : IWebApiRequest
{
  /// <summary>
  /// Хранилище данных
  /// </summary>
  string StorageName { get; set; }
}

/// <summary>
/// Request for all measures in a named storage.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAllMeasureRequest))]
public interface IGetAllMeasureRequest : IWebApiRequest
{
  /// <summary>
  /// Хранилище данных
  /// </summary>
  string StorageName { get; set; }
}
#endregion

#region Прочие модели
/// <summary>
/// Part info from a part-size query. Name is computed from formats and is non-nullable. Element is
/// the parameter object the query filtered by.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAllPartSizesObjectInfo))]
public interface IGetAllPartSizesObjectInfo
{
  /// <summary>
  /// Определяет список дополнительных параметров детали (например, количество или наработка).
  /// <para>Примечание: Значение одного дополнительного параметра определяется из значений его свойств соответствующим форматом.</para>
  /// </summary>
  List<IAdditionalProperties>? AdditionalProperties { get; set; }

  /// <summary>
  /// Ссылка на определенный в запросе на получение объект-параметр, по которому производилась фильтрация
  /// </summary>
  INamedObject? Element { get; set; }

  /// <summary>
  /// Является ли деталь существующей
  /// </summary>
  bool IsExisted { get; set; }

  /// <summary>
  /// Определяет, находится ли элемент в избранном
  /// </summary>
  bool IsFavorite { get; set; }

  /// <summary>
  /// Определяет обобщенный вес, объем и длину объекта
  /// </summary>
  IAbleMeasureEntities? MeasureEntities { get; set; }

  /// <summary>
  /// Определяет список измерений объекта
  /// </summary>
  IAbleMeasureUnits? MeasureUnits { get; set; }

  /// <summary>
  /// Имя детали вычисленное на основе форматов корпоратива (или открытого хранилища <see cref="IAbleMeasureEntities.OpenDatabaseName"/>) объекта <see cref="Element"/>
  /// </summary>
  string Name { get; set; }

  /// <summary>
  /// Определяет список свойств и их значений для данной детали
  /// </summary>
  IAblePropertyValues? Values { get; set; }
}
#endregion
