// Stand-in for the catalogue engine: ISerialNumberOwner, the serial number owner contract of the property model (SerialNumbersPackage). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage
{
    public interface ISerialNumberOwner
    {
        int SetSerialNumber(SerialNumberFlags groupNumber, int arg1);
    }
}
