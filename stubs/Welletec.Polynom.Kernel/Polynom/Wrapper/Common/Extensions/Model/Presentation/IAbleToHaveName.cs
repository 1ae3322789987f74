// Stand-in for the catalogue engine: an object with a name. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation
{
    public interface IAbleToHaveName
    {
        string Name { get; }
    }
}
