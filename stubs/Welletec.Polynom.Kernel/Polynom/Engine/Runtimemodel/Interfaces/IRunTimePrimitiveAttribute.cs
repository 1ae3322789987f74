// Stand-in for the catalogue engine: an attribute holding a primitive value. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public interface IRunTimePrimitiveAttribute : IRunTimeAttribute
{
    RunTimePrimitiveDataType DataType { get; }

    /// <summary> Whether the values may be large (long text, binary data). </summary>
    bool IsBigDataType { get; }

    int PersistentDataSize { get; }
}
