/*
 * Definition of a comparing condition: source and destination ends, the link definition they sit
 * on, a mixed comparison type, and integer operation and options codes.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;
using System.Text.Json.Serialization;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(ComparingConditionDefinition))]
  public interface IComparingConditionDefinition : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveCode, INamedObject, IHaveName
  {
    PropertyMixedComparisonType CurrentType { get; set; }
    IComparingConditionDefinitionEnd Destination { get; set; }
    bool IsMandatory { get; set; }
    IIdentifiableObject LinkDefinition { get; set; }
    int Operation { get; set; }
    int Options { get; set; }
    /// <summary>
    /// Source and Destination share the end type, and each end refers back to its definition only
    /// by identifier reference.
    /// </summary>
    IComparingConditionDefinitionEnd Source { get; set; }
  }
}
