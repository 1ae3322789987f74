/*
 * One end of a comparing condition definition, holding the definition and link definition end as
 * identifier references and the property qualifiers used on that end.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ComparingConditionDefinitionEnd))]
  public interface IComparingConditionDefinitionEnd : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    IIdentifiableObject ComparingConditionDefinition { get; set; }
    IIdentifiableObject LinkDefinitionEnd { get; set; }
    List<ISearchPropertyQualifier> PropertyQualifiers { get; set; }
  }
}
