namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Объект с положением
/// </summary>
public class LocateableObject : IdentifiableObject, ILocateableObject
{
    /// <summary>
    /// Применимость объекта
    /// </summary>
    public Applicability Applicability { get; set; }

    /// <summary>
    /// Положение
    /// </summary>
    public string Location { get; set; } = string.Empty;
}
