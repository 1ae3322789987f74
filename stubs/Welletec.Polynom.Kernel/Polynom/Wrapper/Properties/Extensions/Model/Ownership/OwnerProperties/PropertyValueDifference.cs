// Stand-in for the catalogue engine: PropertyValueDifference, what changed in an owner's property (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    [Flags]
    public enum PropertyValueDifference
    {
        None = 0,
        Value = 1,
        Definition = 2,
        DisplayName = 4,
        WriteAccess = 8,
        EvaluationState = 16
    }
}
