// Stand-in for the catalogue engine: a unit of measure. Not the real engine.
namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasureUnit
    {
    }
}
