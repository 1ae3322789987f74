using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах для отправки сообщения администратору.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ReportToAdministratorTicketRequest))]
public interface IReportToAdministratorTicketRequest : IWebApiRequest
{
    /// <summary>
    /// Сообщение администратору.
    /// </summary>
    string? Note { get; set; }

    /// <summary>
    /// Идентификатор заявки.
    /// </summary>
    int TicketId { get; set; }
}
