// Stand-in for the catalogue engine: an object with a description. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation
{
    public interface IAbleToHaveDescription
    {
        string Description { get; set; }
    }
}
