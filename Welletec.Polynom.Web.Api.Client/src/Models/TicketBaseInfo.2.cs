using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовые сведения о заявке
/// </summary>
public class TicketBaseInfo : NamedObject, ITicketBaseInfo
{
    /// <summary>
    /// Код иконки
    /// </summary>
    public int IconCode { get; set; }

    /// <summary>
    /// ARGB-представление цвета иконки
    /// </summary>
    public int? IconColor { get; set; }

    /// <summary>
    /// Идентификатор заявки
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Номер заявки
    /// </summary>
    public string? Number { get; set; }

    /// <summary>
    /// Признак возможности записи
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
