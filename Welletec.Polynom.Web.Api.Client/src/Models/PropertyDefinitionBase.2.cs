namespace Welletec.Polynom.Web.Api.Client.Models;

using System;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

public class PropertyDefinitionBase : NamedObject, IPropertyDefinitionBase
{
    #region Public Properties

    /// <summary>
    /// Полное обозначение свойства
    /// </summary>
    /// <remarks>Доступно для Web API 24.0</remarks>
    public string AbsoluteCode { get; set; } = string.Empty;

    /// <summary>
    /// Kept apart from AbsoluteCode; both start as empty strings rather than null.
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Тип свойства.
    /// </summary>
    public PropertyType Type { get; set; }

    /// <summary>
    /// Право записи
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    #endregion Public Properties
}
