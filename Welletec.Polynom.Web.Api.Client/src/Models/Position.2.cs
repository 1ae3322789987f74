namespace Welletec.Polynom.Web.Api.Client.Models;

using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Должность
/// </summary>
public class Position : NamedObject, IPosition
{
    #region Public Properties

    /// <summary>
    /// Обозначение.
    /// </summary>
    public string Code { get; set; } = string.Empty;

    /// <summary>
    /// Описатель
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Внешний идентификатор объекта
    /// </summary>
    public string ExternalId { get; set; } = string.Empty;

    /// <summary>
    /// Внешний идентификатор объекта
    /// </summary>
    public string Id { get; set; } = string.Empty;

    /// <summary>
    /// Право записи
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    #endregion Public Properties
}
