/*
 * Request carrying three identifiable references, the formula, its appointer and its target
 * qualifier; none has an initializer, so each stays null until set.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Запрос назначения формулы
/// </summary>
public class AddAppointedFormulaRequest : WebApiRequest, IAddAppointedFormulaRequest
{
    public IIdentifiableObject FormulaAppointer { get; set; }
    public IIdentifiableObject FormulaTargetQualifier { get; set; }
    public IIdentifiableObject Formula { get; set; }
}
