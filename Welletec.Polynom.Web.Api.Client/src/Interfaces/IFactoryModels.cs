using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

#region Подклассы IPolynomWebApiRequest
/// <summary>
/// Request to run a business-process command on a ticket. CommandNumber and TicketId are
/// non-nullable, so an omitted value is sent as 0. UserId may be null.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ExecuteBusinessProcessCommandTicketRequest))]
public interface IExecuteBusinessProcessCommandTicketRequest : IWebApiRequest
{
  /// <summary>
  /// Ключ команды
  /// </summary>
  int CommandNumber { get; set; }

  /// <summary>
  /// Комментарий
  /// </summary>
  string? Note { get; set; }

  /// <summary>
  /// Ключ выполняемого задания
  /// </summary>
  int TicketId { get; set; }

  /// <summary>
  /// Идентификатор пользователя активного соединения
  /// </summary>
  int? UserId { get; set; }
}

/// <summary>
/// Paged ticket search. SearchText is non-nullable by declaration but is not checked here.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ExecuteSearchTicketRequest))]
public interface IExecuteSearchTicketRequest : IPaginatedRequest, IWebApiRequest
{
  /// <summary>
  /// Текст поиска
  /// </summary>
  string SearchText { get; set; }
}
#endregion

#region Подклассы IIdentifiableObject
/// <summary>
/// Filter table with columns that drive sorting and filtering. Columns may be null.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(FactoryFilterTable))]
public interface IFactoryFilterTable : IHaveAbsoluteCode, IHaveName, IIdentifiableObject
{
  /// <summary>
  /// Определяет коллекцию колонок, определяющих сортировку и фильтрацию
  /// </summary>
  List<IFactoryFilterColumn>? Columns { get; set; }
}
#endregion
