using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.Sso
{
    /// <summary>
    /// The organization file that the external authorization service imports: roles, users, posts and units, each entry
    /// naming the others by their ids.
    /// </summary>
    public class OrganizationDto
    {
        public List<RoleDto> Roles { get; set; }
        public List<UserDto> Users { get; set; }
        public List<PostDto> Posts { get; set; }
        public List<UnitDto> Units { get; set; }
    }

    /// <summary>
    /// A role of the organization file.
    /// </summary>
    public class RoleDto
    {
        public string ExternalId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// A user of the organization file.
    /// </summary>
    public class UserDto
    {
        public string ExternalId { get; set; }
        public string Login { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public byte[] Photo { get; set; }
        public UserStatus Status { get; set; }
        public bool IsExternal { get; set; }
        public string Password { get; set; }
        public PasswordDataDto PasswordData { get; set; }
        public List<string> Roles { get; set; }
        public List<string> Posts { get; set; }
        public List<AttributeValueDto> Attributes { get; set; }
    }

    /// <summary>
    /// How a user's password hash was made.
    /// </summary>
    public class PasswordDataDto
    {
        public string Algorithm { get; set; }
        public int Iterations { get; set; }
        public string Salt { get; set; }
    }

    /// <summary>
    /// A named value of a user beyond the file's own fields.
    /// </summary>
    public class AttributeValueDto
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A post (position) of the organization file, in its unit.
    /// </summary>
    public class PostDto
    {
        public string ExternalId { get; set; }
        public string ExternalOrgUnitId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> Roles { get; set; }
    }

    /// <summary>
    /// A unit (department) of the organization file, under its parent unit.
    /// </summary>
    public class UnitDto
    {
        public string ExternalId { get; set; }
        public string ExternalParentId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string WebPage { get; set; }
    }
}
