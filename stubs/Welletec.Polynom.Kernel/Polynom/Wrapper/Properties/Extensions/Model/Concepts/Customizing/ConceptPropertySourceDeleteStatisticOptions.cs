// Stand-in for the catalogue engine: ConceptPropertySourceDeleteStatisticOptions, the concept property source delete statistic options values of the property model (Concepts.Customizing). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing
{
    public enum ConceptPropertySourceDeleteStatisticOptions
    {
        Default = 0,
        All = 1
    }
}
