/*
 * User model extending AccessControlObject with profile, contact, login and administrator data,
 * plus lists of positions and roles.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
namespace Welletec.Polynom.Web.Api.Client.Models;
public class User : AccessControlObject, IUser
{
    public string AdditionalInfo { get; set; }
    public string Code { get; set; } = string.Empty;
    public string Description { get; set; }
    public string Email { get; set; }
    public string ExternalId { get; set; } = string.Empty;
    public string FirstName { get; set; }
    public string FullName { get; set; }
    public bool HasPhoto { get; set; }
    /// <summary>
    /// Id is a string here and starts empty. Code, ExternalId and Login also start empty, while the
    /// other strings start null.
    /// </summary>
    public string Id { get; set; } = string.Empty;
    public string Im { get; set; }
    public bool IsAdministrator { get; set; }
    public string LastName { get; set; }
    public string Login { get; set; } = string.Empty;
    public string Patronymic { get; set; }
    public string Phone { get; set; }
    /// <summary>
    /// Both lists start empty, not null.
    /// </summary>
    public List<IPosition> Positions { get; set; } = new List<IPosition>();
    public List<IRole> Roles { get; set; } = new List<IRole>();
    public string Web { get; set; }
}
