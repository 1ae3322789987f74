/*
 * Named measure entity with a basic unit reference, a code, a string id and a GUID.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class MeasureEntity : NamedObject, IMeasureEntity
{
    #region Public Properties

    public IIdentifiableObject BasicUnit { get; set; }

    public string Code { get; set; } = string.Empty;

    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Holds Guid.Empty until set.
    /// </summary>
    public Guid Uid { get; set; } = Guid.Empty;

    /// <summary>
    /// Marked obsolete in favour of AccessRight.
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    #endregion Public Properties
}
