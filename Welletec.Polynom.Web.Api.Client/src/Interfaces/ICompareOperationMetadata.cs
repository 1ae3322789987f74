/*
 * Metadata for one compare operation: a numeric operation code, a display name, a flag for whether
 * it is a null-value check, and the compare options it accepts.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompareOperationMetadata))]
  public interface ICompareOperationMetadata
  {
    List<ICompareOptionMetadata> CompareOptionsMetadata { get; set; }
    string DisplayName { get; set; }
    bool IsNullValue { get; set; }
    int Operation { get; set; }
  }
}
