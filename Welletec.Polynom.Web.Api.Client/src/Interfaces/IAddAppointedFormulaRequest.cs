/*
 * Requests that a formula be appointed. It carries three identifier references: the appointer, the
 * target qualifier and the formula itself. None of them is marked nullable, so all three are
 * expected in every request.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос назначения формулы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AddAppointedFormulaRequest))]
public interface IAddAppointedFormulaRequest : IWebApiRequest
{
    IIdentifiableObject FormulaAppointer { get; set; }
    IIdentifiableObject FormulaTargetQualifier { get; set; }
    IIdentifiableObject Formula { get; set; }
}
