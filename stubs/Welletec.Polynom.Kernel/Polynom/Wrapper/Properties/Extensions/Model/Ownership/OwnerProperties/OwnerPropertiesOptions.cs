// Stand-in for the catalogue engine: OwnerPropertiesOptions, the owner properties options values of the property model (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    [Flags]
    public enum OwnerPropertiesOptions
    {
        None = 0,
        IgnorePropertyValues = 1,
        IgnoreEvents = 2,
        OwnProperties = 4,
        WithValue = 8,
        WithoutValue = 16,
        DisplayedForSelection = 32,
        SetBeforeApplying = 64,
        Unique = 128,
        Mandatory = 256,
        Hidden = 512,
        Indexable = 1024,
        Special = 2048,
        DefaultIfEmpty = 4096,
        LinkedProperties = 8192,
        NonLinkedProperties = 16384,
        DynamicWithValue = 32768,
        DynamicWithoutValue = 65536,
        Public = 262144,
        ForTablesAndLinks = 524288,
        DynamicProperties = DynamicWithValue | DynamicWithoutValue,
        ConceptProperties = LinkedProperties | NonLinkedProperties | DynamicWithValue,
        Default = ConceptProperties | OwnProperties,
        OnlyPropertySources = ConceptProperties | IgnorePropertyValues | IgnoreEvents,
    }
}
