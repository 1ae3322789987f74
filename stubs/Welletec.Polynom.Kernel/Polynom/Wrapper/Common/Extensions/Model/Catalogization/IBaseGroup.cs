// Stand-in for the catalogue engine: a group of the wrapper model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    public interface IBaseGroup
    {
    }
}
