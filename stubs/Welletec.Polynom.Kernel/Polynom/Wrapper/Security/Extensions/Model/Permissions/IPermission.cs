// Stand-in for the catalogue engine: a permission. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions
{
    public interface IPermission
    {
    }
}
