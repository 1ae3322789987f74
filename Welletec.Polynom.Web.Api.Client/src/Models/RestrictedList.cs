/*
 * Serializable restricted-list model extending NamedObject with a code, description and mandatory
 * flag; the strings start empty rather than null.
 */
using System;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using System.ComponentModel;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  /// <inheritdoc/>
  [Serializable]
  public class RestrictedList : NamedObject, IRestrictedList
  {
    /// <inheritdoc/>
    public string Code { get; set; } = string.Empty;

    /// <inheritdoc/>

    public string Description { get; set; } = string.Empty;

    /// <inheritdoc/>

    public bool IsMandatory { get; set; }

    /// <summary>
    /// Obsolete only raises a compiler warning pointing callers to AccessRight; the flag still
    /// reads and writes as a plain property.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }
  }
}
