// Stand-in for the catalogue engine: what departments belong to. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IDepartmentOwner : IModelObject
    {
    }
}
