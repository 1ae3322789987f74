// Stand-in for the catalogue engine: IAssignedPropValue, the assigned prop value contract of the property model (Ownership). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IAssignedPropValue
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue PropertyValue { get; }
    }
}
