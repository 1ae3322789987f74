/*
 * Access-controlled structure item that adds no members to AccessControlObject.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class StructureItem : AccessControlObject, IStructureItem
  {
  }
}
