// Stand-in for the catalogue engine: a position in a department. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IPosition : ISecurityElement, IAbleToHaveChangeableName
    {
        bool AddRole(IRole role);

        bool AddUser(IUser user);

        bool CanMoveTo(IDepartment destination);

        IDepartment Department { get; }

        void MoveTo(IDepartment destination);

        bool RemoveRole(IRole role);

        bool RemoveUser(IUser user);

        IModelCollection<IRole> Roles { get; }

        IModelCollection<IUser> Users { get; }
    }
}
