// Stand-in for the catalogue engine: IMdmManager, the mdm manager contract of the property model (root). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model
{
    public interface IMdmManager
    {
    }
}
