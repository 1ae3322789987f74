/*
 * A compare option as a numeric code with a display name; lists of these are held by compare
 * operation metadata.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(CompareOptionMetadata))]
  public interface ICompareOptionMetadata
  {
    string DisplayName { get; set; }
    int Option { get; set; }
  }
}
