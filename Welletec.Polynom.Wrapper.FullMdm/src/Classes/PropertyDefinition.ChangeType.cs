using Welletec.Polynom.Wrapper.FullMdm.Helpers;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

internal abstract partial class PropertyDefinition
{
    /// <inheritdoc cref="Interfaces.IPropertyDefinition.ChangeType(Enums.PropertyType)" />
    public Interfaces.IPropertyDefinition ChangeType(Enums.PropertyType newType)
    {
        // The same manager that answers CanChangeType carries the change out; the definition of
        // the new type is the one callers use from then on.
        var wrapperPropertyDefinition = Registry.PropertiesModelRegistry.MdmPackageRegistry.MdmManager.ChangeType(
            WrapperPropertyDefinition,
            EnumConverter.FromPropertyType(newType));
        return (Interfaces.IPropertyDefinition)Registry.Factory.Create(wrapperPropertyDefinition);
    }
}
