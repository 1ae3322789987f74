/*
 * Holds an override flag for one referenced structure item, defaulting to false, without a
 * WebApiRequest base.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetOverrideSettingRequest : ISetOverrideSettingRequest
  {
    public bool IsOverridden { get; set; }
    public IIdentifiableObject? StructureItem { get; set; }
  }
}
