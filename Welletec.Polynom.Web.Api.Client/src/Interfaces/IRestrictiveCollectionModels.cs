/*
 * Declares two paginated request contracts that each carry an optional filter string, and
 * registers each one with its matching model class for polymorphic serialization with
 * System.Text.Json.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Because the fallback option is set, an unregistered implementation is serialized using this
/// interface's members instead of causing an error.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAllConceptsRequest))]
public interface IGetAllConceptsRequest : IPaginatedRequest, IWebApiRequest
{
  /// <summary>
  /// Строка фильтра
  /// </summary>
  string? FilterString { get; set; }
}

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(GetAllRestrictedListRequest))]
public interface IGetAllRestrictedListRequest : IPaginatedRequest, IWebApiRequest
{
  /// <summary>
  /// Ограничитель выбираемых по имени или типу объектов
  /// </summary>
  string? FilterString { get; set; }
}
#endregion
