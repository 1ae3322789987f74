/*
 * Declares raw byte value data: its Size, the byte array itself and an IsEmpty flag. It is
 * IDisposable.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    public interface IRawPropertyValueData: IPropertyValueData, System.IEquatable<IPropertyValueData>, System.IComparable<IPropertyValueData>, System.IComparable, Welletec.Polynom.Common.Values.IAbstractValue, System.IDisposable
    {
        int Size { get; }

        byte[] Value { get; }

        bool IsEmpty { get; }
    }
}
