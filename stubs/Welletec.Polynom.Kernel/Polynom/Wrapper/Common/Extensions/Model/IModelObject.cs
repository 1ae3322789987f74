// Stand-in for the catalogue engine: an object of the wrapper model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface IModelObject
    {
    }
}
