// Stand-in for the catalogue engine: ApplicabilityKind, the applicability kind values of the property model. Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties
{
    public enum ApplicabilityKind
    {
        Forbidden = 0,
        PartiallyAllowed = 1,
        Allowed = 2,
    }
}
