// Stand-in for the catalogue engine: an item of a permission. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions
{
    public interface IPermissionItem
    {
    }
}
