// Stand-in for the catalogue engine: IGroupPropertyOwner, the group property owner contract of the property model (Catalogization). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IGroupPropertyOwner
    {
    }
}
