// Stand-in for the catalogue engine: OwnerPropertyOptions, the owner property options values of the property model (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public enum OwnerPropertyOptions
    {
        None = 0,
        Create = 1,
        OnlyNotLinked = 2,
        CheckControl = 4,
        IsEvaluationRequired = 8,
        IsIndirectDependencyRequired = 16
    }
}
