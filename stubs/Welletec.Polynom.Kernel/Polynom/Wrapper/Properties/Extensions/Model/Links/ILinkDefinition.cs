// Stand-in for the catalogue engine: ILinkDefinition, the link definition contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefinition
    {
    }
}
