/*
 * A business process task as shown to a user: task name, nature of work, completion state and
 * date, deletion permission, and the current accountable user with the users who may be chosen.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces
{
  [JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
  [JsonDerivedType(typeof(BusinessProcessDisplayItem))]
  public interface IBusinessProcessDisplayItem : IAccessControlObject, IHaveWriteAccess, IIdentifiableObject
  {
    List<IUser> AvailableAccountableUsers { get; set; }
    bool CanDelete { get; set; }
    bool CanSetCurrentAccountableUser { get; set; }
    IUser CurrentAccountableUser { get; set; }
    /// <summary>
    /// Nullable, so the completion date can be absent independently of the IsCompleted flag.
    /// </summary>
    DateTime? DateOfCompletion { get; set; }
    bool IsCompleted { get; set; }
    string NatureOfWork { get; set; }
    string TaskName { get; set; }
  }
}
