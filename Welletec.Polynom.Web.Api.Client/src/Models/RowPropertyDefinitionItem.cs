/*
 * Serializable row property definition item: an IdentifiableObject carrying an integer position
 * and a string Id that starts empty.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RowPropertyDefinitionItem : IdentifiableObject, IRowPropertyDefinitionItem
  {
    /// <inheritdoc/>
    public int Position { get; set; }

    /// <summary>
    /// Marked obsolete, so callers get a warning naming AccessRight; the value is still stored and
    /// read.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    /// <inheritdoc />
    public string Id { get; set; } = string.Empty;
  }
}
