/*
 * Request model identifying a user by integer id; UserId defaults to zero.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
  public class SetPhotoUserRequest : WebApiRequest, ISetPhotoUserRequest
  {
    public int UserId { get; set; }
  }
}
