// Stand-in for the catalogue engine: an attribute holding a value of an enumeration. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimeEnumeratedAttribute : IRunTimeAttribute
{
}
