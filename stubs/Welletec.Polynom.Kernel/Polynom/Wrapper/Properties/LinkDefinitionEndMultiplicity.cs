// Stand-in for the catalogue engine: LinkDefinitionEndMultiplicity, the link definition end multiplicity values of the property model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties
{
    public enum LinkDefinitionEndMultiplicity
    {
        None = 0,
        One = 1,
        ZeroOrOne = 2,
        OneOrMany = 3,
        ZeroOrMany = 4,
        ForwardOne = 5,
        ForwardOneOrZero = 6,
        ReverseOne = 7,
        ReverseOneOrZero = 8,
    }
}
