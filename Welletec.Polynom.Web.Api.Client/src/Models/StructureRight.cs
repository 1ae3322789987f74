/*
 * Rights of one role subject: read, read-write and create-delete flags, each paired with a
 * can-change flag, plus a reference-administrator override flag.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StructureRight : AccessControlObject, IStructureRight
  {
    public bool CanChangeCreatingDeleting { get; set; }
    public bool CanChangeRead { get; set; }
    public bool CanChangeReadWrite { get; set; }
    public bool CreatingDeleting { get; set; }
    public bool IsOverriddenByReferenceAdministratorRight { get; set; }
    public bool Read { get; set; }
    public bool ReadWrite { get; set; }
    public IRole? Subject { get; set; }
  }
}
