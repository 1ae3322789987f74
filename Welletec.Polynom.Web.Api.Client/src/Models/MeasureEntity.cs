using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Ед. измерения/величина 
/// </summary>
public class MeasureEntity : NamedObject, IMeasureEntity
{
    /// <summary>
    /// Основная единица измерения
    /// </summary>
    public IIdentifiableObject BasicUnit { get; set; }

    /// <inheritdoc/>
    public string Code { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string Id { get; set; } = string.Empty;

    /// <inheritdoc/>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    /// <inheritdoc/>
    public new Guid Uid { get; set; } = Guid.Empty;
}
