// Stand-in for the catalogue engine: ILinkDefinitionEnd, the link definition end contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefinitionEnd
    {
    }
}
