namespace Welletec.Polynom.Web.Api.Client.Models;

using System;
using System.Collections.Generic;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Элемент ведомости.
/// </summary>
public class NestedItem : NamedObject, INestedItem
{
    #region Public Properties

    /// <summary>
    /// Связанные с элементом формулы.
    /// </summary>
    public List<IAppointedFormula> AppointedFormulas { get; set; } = new();

    /// <summary>
    /// Позиция элемента в ведомости.
    /// </summary>
    public int Position { get; set; }

    /// <summary>
    /// Свойство, по которому происходит слияние.
    /// </summary>
    public PropertyType Type { get; set; }

    /// <summary>
    /// Право на запись в базу данных (true - на запись, false - только на чтение, доступно для Web клиента v24.1)
    /// </summary>
    [Obsolete("Устаревшее свойство. Используйте свойство AccessRight")]
    public bool WriteAccess { get; set; }

    #endregion Public Properties
}
