// Stand-in for the catalogue engine: an attribute holding a primitive value, held in memory. Not the real engine.
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;

namespace Welletec.Polynom.Engine.Runtimemodel.Classes;

public class RunTimePrimitiveAttribute : RunTimeAttribute, IRunTimePrimitiveAttribute
{
    public RunTimePrimitiveDataType DataType { get; set; }

    public bool IsBigDataType { get; set; }

    public int PersistentDataSize { get; set; }
}
