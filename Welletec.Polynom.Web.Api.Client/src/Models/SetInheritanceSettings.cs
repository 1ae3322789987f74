/*
 * Holds an inherit flag for one referenced structure item; the flag defaults to false.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetInheritanceSettings : ISetInheritanceSettings
  {
    public bool Inherit { get; set; }
    public IIdentifiableObject? StructureItem { get; set; }
  }
}
