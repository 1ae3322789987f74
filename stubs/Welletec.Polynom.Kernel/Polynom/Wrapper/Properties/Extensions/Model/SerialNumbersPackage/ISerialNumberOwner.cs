// Stand-in for the catalogue engine: ISerialNumberOwner, the serial number owner contract of the property model (SerialNumbersPackage). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage
{
    public interface ISerialNumberOwner : IModelObject
    {
        int SetSerialNumber(SerialNumberFlags groupNumber, int number);


        void SetSerialNumbers(SerialNumberFlags serialNumberFlag, bool flag);
    }
}
