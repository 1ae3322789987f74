// Stand-in for the catalogue engine: a measured quantity. Not the real engine.
namespace Welletec.Polynom.Wrapper.Measurements.Extensions.Model
{
    public interface IMeasureEntity
    {
    }
}
