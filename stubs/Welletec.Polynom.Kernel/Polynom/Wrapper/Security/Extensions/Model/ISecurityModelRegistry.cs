// Stand-in for the catalogue engine: the registry of the security model of a storage. Not the real engine.
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityModelRegistry
    {
        IPermission AddLibraryComponentsPermission { get; }

        IRole AdministratorsRole { get; }

        IPermission CuttingModesAdministrationPermission { get; }

        IPermission EditApplicabilityPermission { get; }

        IPermission EditRestrictiveLists { get; }

        IRole ExpertsRole { get; }

        IPermission ModnormAdministrationPermission { get; }

        IPermission ObjectInAllRestrictiveLists { get; }

        IPermission ObjectsWithoutRestrictiveLists { get; }

        IRole TicketsAdministratorsRole { get; }

        IPermission UseAllTicketsCategory { get; }

        IPermission UseAllTypesizesTabPermission { get; }

        IPermission UseConstructorComponentsTab { get; }

        IRole UsersRole { get; }

        IPermission VerticalAdministrationPermission { get; }

        IPermission VerticalEditreportsPermission { get; }

        IPermission WeldingAdministrationPermission { get; }

        IPermission WorknormAdministrationPermission { get; }

        IModelCollection<IUser> AllUsers { get; }

        IDepartment CreateDepartment(Guid id, IDepartmentOwner owner, string name);

        IPermission CreatePermission(string name, string code);

        IPermission CreatePermission(Guid id, string name, string code);

        IPosition CreatePosition(IDepartment department, string name);

        IPosition CreatePosition(Guid id, IDepartment department, string name);

        IRole CreateRole(string name);

        IRole CreateRole(Guid id, string name);

        IUser CreateUser(Guid id, string login);

        IUser CreateUser(Guid id, string login, PasswordHash passwordHash);

        IDepartment GetDepartment(Guid id);

        IPosition GetPosition(Guid id);

        IPosition GetPositionByCode(string code);

        IRole GetRole(Guid id);

        ISecurityAccessSubject GetSecuritySubject(string id);

        IUser GetUser(Guid id);

        IUser GetUserByLogin(string login);

        IUser ImportFromDb(string login, Guid? id);

        ISecurityManager SecurityManager { get; }
    }
}
