// Stand-in for the catalogue engine: ISerialNumbers, the serial numbers contract of the property model (SerialNumbersPackage). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage
{
    public interface ISerialNumbers : IModelObject
    {
        int GroupNumber { get; }

        ISerialNumberOwner SerialNumberOwner { get; }

        int CatalogNumber { get; }

        int ReferenceNumber { get; }

        int VaultNumber { get; }
    }
}
