// Stand-in for the catalogue engine: an owner of departments. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IDepartmentOwner
    {
    }
}
