// Stand-in for the catalogue engine: IMdmPackageRegistry, the mdm package registry contract of the property model (root). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model
{
    public interface IMdmPackageRegistry
    {
        IMdmManager MdmManager { get; }
    }
}
