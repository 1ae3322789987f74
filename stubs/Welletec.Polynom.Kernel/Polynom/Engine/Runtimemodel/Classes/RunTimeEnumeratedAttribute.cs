// Stand-in for the catalogue engine: an attribute holding a value of an enumeration, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimeEnumeratedAttribute : RunTimeAttribute, IRunTimeEnumeratedAttribute
{
}
