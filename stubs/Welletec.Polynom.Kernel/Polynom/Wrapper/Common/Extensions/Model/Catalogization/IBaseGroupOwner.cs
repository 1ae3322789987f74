// Stand-in for the catalogue engine: an owner of groups. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    public interface IBaseGroupOwner
    {
    }
}
