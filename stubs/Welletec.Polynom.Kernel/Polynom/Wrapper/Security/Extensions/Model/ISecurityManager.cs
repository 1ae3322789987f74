// Stand-in for the catalogue engine: the security manager of a storage: its users, roles, departments and permissions. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.ExternalAuthorizations;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityManager : IDepartmentOwner
    {
        IModelCollection<IDepartment> AllDepartments { get; }

        IModelCollection<IPermission> AllPermissions { get; }

        IModelCollection<IPosition> AllPositions { get; }

        IModelCollection<IRole> AllRoles { get; }

        IModelCollection<IUser> AllUsers { get; }

        IUser CurrentUser { get; }

        bool CurrentUserCanEditGlobalStructure { get; }

        IExternalAuthorization ExternalAuthorization { get; }

        IRole SelectedRole { get; set; }
    }
}
