// Stand-in for the catalogue engine: a role. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IRole : ISecurityAccessSubject, IAbleToHaveChangeableName
    {
        bool AddUser(IUser user);

        IModelCollection<IUser> AllUsers { get; }

        IModelCollection<IPosition> Positions { get; }

        bool RemoveUser(IUser user);

        IModelCollection<IUser> Users { get; }
    }
}
