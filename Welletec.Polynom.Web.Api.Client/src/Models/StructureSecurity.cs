/*
 * Access-controlled object referencing one structure item together with its security reference.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StructureSecurity : AccessControlObject, IStructureSecurity
  {
    public IStructureItemWithSecurity? StructureItem { get; set; }
  }
}
