using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Информация о фоновой задаче
/// </summary>
public class BackgroundTaskInfo
{
    /// <summary>
    /// Id задачи
    /// </summary>
    public Guid Id { get; set; } = Guid.Empty;
    /// <summary>
    /// Имя задачи
    /// </summary>
    public string Name { get; set; } = string.Empty;
    /// <summary>
    /// Статус задачи
    /// </summary>
    public BackgroundTaskStatus Status { get; set; }
}
