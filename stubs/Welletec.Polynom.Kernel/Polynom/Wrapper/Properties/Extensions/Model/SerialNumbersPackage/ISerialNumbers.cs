// Stand-in for the catalogue engine: ISerialNumbers, the serial numbers contract of the property model (SerialNumbersPackage). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage
{
    public interface ISerialNumbers
    {
    }
}
