using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Заявка
/// </summary>
public class Ticket : NamedObject, ITicket
{
    /// <summary>
    /// Признак возможности создания подтверждающего этапа
    /// </summary>
    public bool CanAddApprovementStage { get; set; }

    /// <summary>
    /// Признак возможности удаления заявки
    /// </summary>
    public bool CanDelete { get; set; }

    /// <summary>
    /// Признак возможности редактирования дополнительных свойств
    /// </summary>
    public bool CanEditAdditionalProperties { get; set; }

    /// <summary>
    /// Признак возможности редактирования вложений заявки
    /// </summary>
    public bool CanEditAttachments { get; set; }

    /// <summary>
    /// Признак возможности редактирования текущего ответственного
    /// </summary>
    public bool CanEditCurrentAccountableUser { get; set; }

    /// <summary>
    /// Признак возможности редактирования описания
    /// </summary>
    public bool CanEditDescription { get; set; }

    /// <summary>
    /// Признак возможности редактирования названия заявки
    /// </summary>
    public bool CanEditName { get; set; }

    /// <summary>
    /// Признак возможности редактирования типа
    /// </summary>
    public bool CanEditNature { get; set; }

    /// <summary>
    /// Признак возможности редактирования номера заявки
    /// </summary>
    public bool CanEditNumber { get; set; }

    /// <summary>
    /// Признак возможности редактирования местоположения объекта, для которого создана заявка 
    /// </summary>
    public bool CanEditObjectLocation { get; set; }

    /// <summary>
    /// Признак возможности редактирования запланированной даты выполнения заявки
    /// </summary>
    public bool CanEditPlannedDateOfCompletion { get; set; }

    /// <summary>
    /// Признак возможности редактирования приоритета
    /// </summary>
    public bool CanEditPriority { get; set; }

    /// <summary>
    /// Признак возможности редактирования местоположения в АСУ ТП
    /// </summary>
    public bool CanEditStructureItemLocation { get; set; }

    /// <summary>
    /// Признак возможности отзыва заявки
    /// </summary>
    public bool CanRevoke { get; set; }

    /// <summary>
    /// Создатель
    /// </summary>
    public IUser? Creator {  get; set; }

    /// <summary>
    /// Текущий ответственный
    /// </summary>
    public IUser? CurrentAccountableUser { get; set; }

    /// <summary>
    /// Дата создания
    /// </summary>
    public DateTime DateOfCreation { get; set; } = DateTime.MinValue;

    /// <summary>
    /// Дата завершения
    /// </summary>
    public DateTime? DateOfCompletion { get; set; }

    /// <summary>
    /// Дата начала
    /// </summary>
    public DateTime? DateOfStart { get; set; }

    /// <summary>
    /// Описание
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Тип
    /// </summary>
    public TicketNature Nature { get; set; }

    /// <summary>
    /// Номер заявки
    /// </summary>
    public string? Number { get; set; }

    /// <summary>
    /// Местоположение объекта, для которого создана заявка
    /// </summary>
    public string? ObjectLocation { get; set; }

    /// <summary>
    /// Запланированная дата выполнения
    /// </summary>
    public DateTime? PlannedDateOfCompletion { get; set; }

    /// <summary>
    /// Приоритет
    /// </summary>
    public TicketPriority Priority { get; set; }

    /// <summary>
    /// Статус
    /// </summary>
    public TicketStatus Status { get; set; }

    /// <summary>
    /// Объект АСУ ТП, к которому привязана заявка
    /// </summary>
    public IClassificationObject? StructureItem { get; set; }

    /// <summary>
    /// Местоположение в АСУ ТП
    /// </summary>
    public string? StructureItemLocation { get; set; }

    /// <summary>
    /// Объект, для которого создана заявка
    /// </summary>
    public IClassificationObject? TicketObject { get; set; }

    /// <summary>
    /// Признак возможности записи
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
