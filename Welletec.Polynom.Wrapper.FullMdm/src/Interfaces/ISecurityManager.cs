using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Tools.User;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PropertiesModelSecurity = Welletec.Polynom.Wrapper.Security.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Assigns access rights to database users
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface ISecurityManager : IDepartmentOwner
    {
        /// <summary>
        /// Current user
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IUser CurrentUser { get; }


        /// <summary>
        /// All database users
        /// </summary>
        IModelCollection<IUser> AllUsers { get; }


        /// <summary>
        /// Collection containing all the roles
        /// </summary>
        IModelCollection<IRole> AllRoles { get; }


        /// <summary>
        /// Collection containing all positions
        /// </summary>
        IModelCollection<IPosition> AllPositions { get; }


        /// <summary>
        /// Collection containing all the departments
        /// </summary>
        IModelCollection<IDepartment> AllDepartments { get; }


        /// <summary>
        /// Collection containing all the permissions
        /// </summary>
        IModelCollection<IPermission> AllPermissions { get; }


        /// <summary>
        /// Permission to edit the global structures for the current user
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool CurrentUserCanEditGlobalStructure { get; }


        /// <summary>
        /// The role of the current user
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IRole SelectedRole { get; set; }


        /// <summary>
        /// External authorization
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        IExternalAuthorization ExternalAuthorization { get; }


        /// <summary>
        /// Represents the wrapper of a security manager
        /// </summary>
        PropertiesModelSecurity.ISecurityManager WrapperSecurityManager { get; }


        /// <summary>
        /// Creates a new department
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="code">Code</param>
        /// <param name="description">Description</param>
        /// <param name="phone">Phone</param>
        /// <param name="web">Web-site</param>
        /// <param name="superDepartment">Parent Department</param>
        /// <param name="id">GUID</param>
        /// <returns>Department</returns>
        IDepartment CreateDepartment(string name, string code = null, string description = null, string phone = null, string web = null,
                                        IDepartment superDepartment = null, Guid? id = null);


        /// <summary>
        /// Creates a new group
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="description">Description</param>
        /// <param name="id">GUID</param>
        /// <returns>Role</returns>
        IRole CreateRole(string name, string description = null, Guid? id = null);


        /// <summary>
        /// Creates a new user with windows authorization
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="password">Password</param>
        /// <param name="isWindowsAuthorization">Is windows authorization used</param>
        /// <param name="description">Description</param>
        /// <param name="email">Email</param>
        /// <param name="firstname">Firstname</param>
        /// <param name="lastname">Lastname</param>
        /// <param name="im">Instant messaging</param>
        /// <param name="phone">Phone</param>
        /// <param name="photo">Photo</param>
        /// <param name="additionalInfo">Additional data</param>
        /// <param name="web">Web-site</param>
        /// <param name="id">Id</param>
        /// <returns>User</returns>
        IUser CreateUser(string login, string password, bool isWindowsAuthorization, string description = null,
                            string email = null, string firstname = null, string lastname = null, string im = null, string phone = null,
                            byte[] photo = null, string additionalInfo = null, string web = null, Guid? id = null);


        /// <summary>
        /// Creates a new user for windows authentication
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="description">Description</param>
        /// <param name="email">Email</param>
        /// <param name="firstname">Firstname</param>
        /// <param name="lastname">Lastname</param>
        /// <param name="im">Instant messaging</param>
        /// <param name="phone">Phone</param>
        /// <param name="photo">Photo</param>
        /// <param name="additionalInfo">Additional data</param>
        /// <param name="web">Web-site</param>
        /// <param name="id">Id</param>
        /// <returns>User</returns>
        IUser CreateDomainUser(string login, string description = null, string email = null, string firstname = null, string lastname = null,
                                string im = null, string phone = null, byte[] photo = null, string additionalInfo = null, string web = null, Guid? id = null);


        /// <summary>
        /// Creates a new user with hashing authentication
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="hash">Hash</param>
        /// <param name="salt">Salt</param>
        /// <param name="algorithmCode">The code of hashing algorithm</param>
        /// <param name="iterationsCount">The number of iterations of hashing</param>
        /// <param name="id">GUID</param>
        /// <returns>User</returns>
        IUser CreateUser(string login, byte[] hash, byte[] salt, int algorithmCode, int iterationsCount, Guid? id = null);

        /// <summary>
        /// Imports the user from the main database
        /// </summary>
        /// <param name="login">Login</param>
        /// <param name="id">GUID</param>
        /// <returns>User</returns>
        IUser ImportUserFromDb(string login, Guid? id = null);


        /// <summary>
        /// Creates a new permission
        /// </summary>
        /// <param name="name">Name</param>
        /// <param name="code">Code</param>
        /// <param name="description">Description</param>
        /// <param name="id">GUID</param>
        /// <returns>Permission</returns>
        IPermission CreatePermission(string name, string code = null, string description = null, Guid? id = null);


        /// <summary>
        /// Obtains the security subject by identified
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Security subject</returns>
        ISecurityAccessSubject GetSecurityAccessSubject(string id);


        /// <summary>
        /// Obtains the user by his login
        /// </summary>
        /// <param name="login">Login</param>
        /// <returns>User</returns>
        IUser GetUser(string login);


        /// <summary>
        /// Obtains the user by his ID
        /// </summary>
        /// <param name="userId">User's Id</param>
        /// <returns>User</returns>
        IUser GetUser(Guid userId);


        /// <summary>
        /// Obtains the group by its ID
        /// </summary>
        /// <param name="roleId">The id of the group propertyDefinition</param>
        /// <returns>Role</returns>
        IRole GetRole(Guid roleId);


        /// <summary>
        /// Obtains the department by its ID
        /// </summary>
        /// <param name="departmentId">The id of the department</param>
        /// <returns>Department</returns>
        IDepartment GetDepartment(Guid departmentId);


        /// <summary>
        /// Gets a position from the collection of all positions by the specified Guid
        /// </summary>
        /// <param name="positionId">Position ID</param>
        /// <returns>The position in the collection</returns>
        IPosition GetPosition(Guid positionId);


        /// <summary>
        /// Returns a collection of user accounts suitable for the specified account.
        /// Compares the user name with the specified mask.
        /// Also compares the type of external authentication with the specified one.
        /// The password of the match is checked
        /// </summary>
        /// <param name="userAccount">User account</param>
        /// <returns>User account collection</returns>
        IEnumerable<UserAccount> GetUserAccounts(UserAccount userAccount);
    }
}
