// Stand-in for the catalogue engine: ILink, the link contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILink
    {
    }
}
