// Stand-in for the catalogue engine: an object with a name that can be changed. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation
{
    public interface IAbleToHaveChangeableName : IAbleToHaveName
    {
        new string Name { get; set; }
    }
}
