// Stand-in for the catalogue engine: IJoinPointsCount, the join points count contract of the property model (Links). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface IJoinPointsCount
    {
    }
}
