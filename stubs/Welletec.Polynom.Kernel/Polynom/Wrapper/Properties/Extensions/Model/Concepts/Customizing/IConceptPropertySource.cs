// Stand-in for the catalogue engine: IConceptPropertySource, the concept property source contract of the property model (Concepts.Customizing). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing
{
    public interface IConceptPropertySource : IContractPropertySource
    {
    }
}
