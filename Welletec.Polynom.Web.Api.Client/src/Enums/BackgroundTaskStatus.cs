namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Статус выполнения фоновой задачи.
/// </summary>
public enum BackgroundTaskStatus
{
    /// <summary>
    /// Выполняется.
    /// </summary>
    InProgress = 0,

    /// <summary>
    /// Выполнение фоновой задачи было отменено пользователем.
    /// </summary>
    Canceled = 1,

    /// <summary>
    /// Результат готов.
    /// </summary>
    Ready = 2,

    /// <summary>
    /// Произошла ошибка при выполнении фоновой задачи.
    /// </summary>
    Fail = 3
}
