// Stand-in for the catalogue engine: a string attribute of an object. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.StringAttributes
{
    public interface IStringAttribute
    {
    }
}
