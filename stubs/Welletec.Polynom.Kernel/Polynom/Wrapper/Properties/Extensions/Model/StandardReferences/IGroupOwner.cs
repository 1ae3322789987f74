// Stand-in for the catalogue engine: IGroupOwner, the group owner contract of the property model (StandardReferences). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IGroupOwner
    {
    }
}
