using Microsoft.AspNetCore.Identity;

namespace Welletec.Polynom.Web.Administrator.Data;

/// <summary>
/// An administrator's account of the web server.
/// </summary>
public class AdministratorUser : IdentityUser
{
}
