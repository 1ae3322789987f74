// Stand-in for the catalogue engine: the value of a permission for a role. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions
{
    public interface IPermissionItem : IModelObject
    {
        IPermission Permission { get; }

        IRole Role { get; }

        bool Value { get; set; }
    }
}
