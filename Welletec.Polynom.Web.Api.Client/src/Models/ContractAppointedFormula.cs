/*
 * Model of a concept with its appointed formulas and nested items, built on NamedObject.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Понятие с назначенными формулами
/// </summary>
public class ContractAppointedFormula : NamedObject, IContractAppointedFormula
{
    public string Id { get; set; } = string.Empty;
    public bool IsSystemObject { get; set; }
    public bool WriteAccess { get; set; }
    public List<IAppointedFormula> AppointedFormulas { get; set; } = new();
    /// <summary>
    /// Starts as an empty list though nullable; it is null only when assigned null.
    /// </summary>
    public List<INestedItem>? NestedItems { get; set; } = new();
}
