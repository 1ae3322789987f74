using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models
{
    /// <summary>
    /// Model holding an enable flag and an optional restricted list for
    /// IUserOptionsForRestrictedList.
    /// </summary>
    public class UserOptionsForRestrictedList : AccessControlObject, IUserOptionsForRestrictedList
    {
        public bool IsEnabled { get; set; }
        public IRestrictedList? RestrictedList { get; set; }
    }
}
