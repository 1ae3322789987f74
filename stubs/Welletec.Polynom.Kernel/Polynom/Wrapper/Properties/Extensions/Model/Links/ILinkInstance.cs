// Stand-in for the catalogue engine: ILinkInstance, the link instance contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkInstance
    {
    }
}
