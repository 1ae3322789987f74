/*
 * Named measurement unit with several codes and designations, a factor and an offset relative to
 * the basic unit, a basic flag and a reference to its measure entity.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class MeasureUnit : NamedObject, IMeasureUnit
{
    #region Public Properties

    public string Code { get; set; } = string.Empty;

    public string CodeOkei { get; set; } = string.Empty;

    public string Designation { get; set; } = string.Empty;

    /// <summary>
    /// The factor and the offset are both 0 unless set.
    /// </summary>
    public double FromBasicFactor { get; set; }

    public double FromBasicOffset { get; set; }

    public string Id { get; set; } = string.Empty;

    public string InternationalDesignationOkei { get; set; } = string.Empty;

    public string InternationalLiteralDesignation { get; set; } = string.Empty;

    public bool IsBasic { get; set; }

    /// <summary>
    /// Reference to the measure entity this unit belongs to.
    /// </summary>
    public IIdentifiableObject MeasureEntity { get; set; }

    public string LiteralDesignation { get; set; } = string.Empty;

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
