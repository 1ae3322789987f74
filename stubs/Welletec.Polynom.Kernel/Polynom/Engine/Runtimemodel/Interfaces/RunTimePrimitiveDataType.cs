// Stand-in for the catalogue engine: the data types of primitive attributes. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public enum RunTimePrimitiveDataType
{
    Unknown,
    Boolean,
    Integer,
    Long,
    Double,
    Decimal,
    DateTime,
    Guid,
    String,
    StringANSI,
    StringUNICODE,
    StringLarge,
    Text,
    Xml,
    Binary,
    BinaryLarge,
    Blob,
    Picture,
    EnumValue
}
