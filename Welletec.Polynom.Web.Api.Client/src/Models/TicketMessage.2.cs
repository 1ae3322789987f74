using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Entry in a ticket's message thread. Messages holds child entries and, unlike the other lists
/// here, has no initial value, so it can be null and needs a check before iterating. DateOfCreation
/// is DateTime.MinValue until it is set.
/// </summary>
public class TicketMessage : AccessControlObject, ITicketMessage
{
    /// <summary>
    /// Автор
    /// </summary>
    public IUserBaseInfo? Author { get; set; }

    /// <summary>
    /// Тело
    /// </summary>
    public string? Body { get; set; }

    /// <summary>
    /// Можно ли редактировать
    /// </summary>
    public bool CanEdit { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime DateOfCreation { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Заголовок
    /// </summary>
    public string? Header { get; set; }

    /// <summary>
    /// Редактировалось или нет
    /// </summary>
    public bool IsEdited { get; set; }

    /// <summary>
    /// Дочерние записи
    /// </summary>
    public List<ITicketMessage>? Messages { get; set; }

    /// <summary>
    /// Тип записи
    /// </summary>
    public TicketMessageType MessageType { get; set; }

    /// <summary>
    /// Владелец
    /// </summary>
    public IIdentifiableObject? Owner { get; set; }
}
