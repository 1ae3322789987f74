/*
 * A formula appointed to a classifiable owner, with a target qualifier and an integer position
 * among that owner's formulas, plus the usual access-control and identity contracts.
 */
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(AppointedFormula))]
  public interface IAppointedFormula : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    IFormula Formula { get; set; }
    IClassifiableObject FormulaAppointer { get; set; }
    IFormulaTargetQualifier FormulaTargetQualifier { get; set; }
    int Position { get; set; }
  }
}
