/*
 * Request model for a user's profile. Contact and name fields are plain strings that start null,
 * IsAdministrator is nullable, and Identifier references the user.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class UpdateUserRequest : WebApiRequest, IUpdateUserRequest
{
    public string AdditionalInfo { get; set; }
    public string Email { get; set; }
    public string FirstName { get; set; }
    public IIdentifiableObject Identifier { get; set; }
    public string Im { get; set; }
    public bool? IsAdministrator { get; set; }
    public string LastName { get; set; }
    public string Patronymic { get; set; }
    public string Phone { get; set; }
    public string Web { get; set; }
}
