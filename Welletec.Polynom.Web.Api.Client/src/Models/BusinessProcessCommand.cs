#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Модель команды бизнес-процесса
/// </summary>
public class BusinessProcessCommand : NamedObject, IBusinessProcessCommand
{
    /// <inheritdoc cref="IHaveIcon.IconCode" />
    public int IconCode { get; set; }

    /// <inheritdoc cref="IHaveIcon.IconColor" />
    public int? IconColor { get; set; }

    /// <inheritdoc cref="IBusinessProcessCommand.IsUserChangeNeeded" />
    public bool IsUserChangeNeeded { get; set; }

    /// <inheritdoc cref="IBusinessProcessCommand.IsUserCommentNeeded" />
    public bool IsUserCommentNeeded { get; set; }

    /// <inheritdoc cref="IHaveWriteAccess.WriteAccess" />
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
}
