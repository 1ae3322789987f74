/*
 * A named business process command with an icon and two flags saying whether running it needs a
 * change of user or a user comment.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(BusinessProcessCommand))]
  public interface IBusinessProcessCommand : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject, IHaveIcon, INamedObject, IHaveName
  {
    bool IsUserChangeNeeded { get; set; }
    bool IsUserCommentNeeded { get; set; }
  }
}
