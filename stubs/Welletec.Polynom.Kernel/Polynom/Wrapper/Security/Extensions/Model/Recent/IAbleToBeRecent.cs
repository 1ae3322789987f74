// Stand-in for the catalogue engine: an object a user used recently. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent
{
    public interface IAbleToBeRecent : IModelObject
    {
    }
}
