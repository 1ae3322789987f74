// Stand-in for the catalogue engine: the registry of the properties model (borrowed here for Location; the Properties stand-in holds its members). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model
{
    public interface IPropertiesModelRegistry
    {
    }
}
