// Stand-in for the catalogue engine: IModelObject, an object of the engine's model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model
{
    public interface IModelObject
    {
    }
}
