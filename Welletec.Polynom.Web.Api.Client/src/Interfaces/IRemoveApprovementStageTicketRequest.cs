using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Данные об аргументах метода, удаляющего заявку из ожидающих на шаге согласования.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(RemoveApprovementStageTicketRequest))]
public interface IRemoveApprovementStageTicketRequest : IWebApiRequest
{
    /// <summary>
    /// Номер стадии согласования.
    /// </summary>
    int ApprovementStageNumber { get; set; }

    /// <summary>
    /// Идентификатор заявки.
    /// </summary>
    int TicketId { get; set; }
}
