using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, устанавливающего согласующего на стадии согласования.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetApprovementStageUserTicketRequest))]
public interface ISetApprovementStageUserTicketRequest : IWebApiRequest
{
    /// <summary>
    /// Номер стадии согласования.
    /// </summary>
    int ApprovementStageNumber { get; set; }

    /// <summary>
    /// Идентификатор заявки.
    /// </summary>
    int TicketId { get; set; }

    /// <summary>
    /// Идентификатор согласующего.
    /// </summary>
    int UserId { get; set; }
}
