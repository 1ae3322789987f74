using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Assortment instance for a material. If StandardSize is null, the service takes the first
/// standard size for that material.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAssortmentInstanceRequest))]
public interface IGetAssortmentInstanceRequest : IWebApiRequest
{
  /// <summary>
  /// Идентификатор материала
  /// </summary>
  IIdentifiableObject? Material { get; set; }

  /// <summary>
  /// Идентификатор стандартоного размера, необязательно передается.
  /// Если не передается, то по умолчанию беется первое значение из ответа получения стандартного размера по материалу
  /// </summary>
  IIdentifiableObject? StandardSize { get; set; }
}

/// <summary>
/// Assortment query. Material is passed as context for cell selection, and FilterString may be
/// null.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAssortmentRequest))]
public interface IGetAssortmentRequest : IWebApiRequest
{
  /// <summary>
  /// Определяет строку фильтра
  /// </summary>
  string? FilterString { get; set; }

  /// <summary>
  /// Идентификатор материала, который необходимо передать в качестве контекста при выборке ячеек
  /// </summary>
  IIdentifiableObject? Material { get; set; }
}
#endregion
