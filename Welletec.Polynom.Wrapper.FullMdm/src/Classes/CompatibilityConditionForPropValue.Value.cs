using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// The value of the condition, kept as in <see cref="ComparingConditionForPropValue"/>: the
    /// definition comes from the wrapped condition and assigns the value to this condition.
    /// </summary>
    internal partial class CompatibilityConditionForPropValue
    {
        public IPropertyValue AssignPropertyValue(IPropertyValueData data)
        {
            return GetPropertyDefinition().AssignPropertyValue(this, null, data);
        }

        public IPropertyDefinition GetPropertyDefinition()
        {
            var wrapperPropertyDefinition = ((Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.ISinglePropertyValueOwner)WrapperCompatibilityConditionForPropValue).GetPropertyDefinition();
            return Registry.Factory.Create(wrapperPropertyDefinition) as IPropertyDefinition;
        }
    }
}
