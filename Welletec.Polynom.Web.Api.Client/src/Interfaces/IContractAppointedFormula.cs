/*
 * Describes a concept together with the formulas appointed to it. It combines the naming, id,
 * system flag and write access contracts with a list of appointed formulas and an optional list of
 * nested items.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Понятие с назначенными формулами
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ContractAppointedFormula))]
public interface IContractAppointedFormula : INamedObject, IHaveId, ICanBeSystemObject, IHaveWriteAccess
{
    List<IAppointedFormula> AppointedFormulas { get; set; }
    List<INestedItem>? NestedItems { get; set; }
}
