// Stand-in for the catalogue engine: SerialNumberFlags, the serial number flags values of the property model (SerialNumbersPackage). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.SerialNumbersPackage
{
    public enum SerialNumberFlags
    {
        GroupNumber,
        CatalogNumber,
        ReferenceNumber,
        VaultNumber
    }
}
