// Stand-in for the catalogue engine: an object that can be found by its location. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider
{
    public interface ILocateableApiObject
    {
    }
}
