/*
 * Marks an object that belongs to a base group, which it references by identifier.
 */
namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  public interface IBaseGroupMember 
  {
    IIdentifiableObject OwnerBaseGroup { get; set; }
  }
}
