/*
 * Reduced user view with full name, photo flag, id, administrator flag and login. Only Id starts
 * as an empty string.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UserBaseInfo : AccessControlObject, IUserBaseInfo
{
    public string FullName { get; set; }
    public bool HasPhoto { get; set; }
    public string Id { get; set; } = string.Empty;
    public bool IsAdministrator { get; set; }
    public string Login { get; set; }
}
