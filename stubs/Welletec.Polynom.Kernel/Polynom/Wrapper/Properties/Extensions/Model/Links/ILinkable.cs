// Stand-in for the catalogue engine: ILinkable, the linkable contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkable
    {
    }
}
