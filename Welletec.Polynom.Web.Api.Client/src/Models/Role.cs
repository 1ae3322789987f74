/*
 * Serializable role model extending NamedObject with a code, external id, optional description,
 * system-object flag and a string Id; the non-nullable strings start empty.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class Role : NamedObject, IRole
  {
    /// <inheritdoc/>
    public string Code { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string ExternalId { get; set; } = string.Empty;

    /// <inheritdoc/>
    public string? Description { get; set; }

    /// <inheritdoc/>
    public bool IsSystemObject { get; set; }
    /// <summary>
    /// Obsolete only warns at compile time and names AccessRight instead; the flag keeps working as
    /// a normal property.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    /// <inheritdoc />
    public string Id { get; set; } = string.Empty;
  }
}
