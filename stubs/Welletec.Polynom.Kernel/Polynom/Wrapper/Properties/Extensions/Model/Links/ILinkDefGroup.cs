// Stand-in for the catalogue engine: ILinkDefGroup, the link def group contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefGroup
    {
    }
}
