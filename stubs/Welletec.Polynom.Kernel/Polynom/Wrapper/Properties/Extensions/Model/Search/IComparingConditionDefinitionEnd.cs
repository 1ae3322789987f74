// Stand-in for the catalogue engine: IComparingConditionDefinitionEnd, the comparing condition definition end contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IComparingConditionDefinitionEnd : IModelObject
    {
        bool AddPropertyQualifier(IPropertyQualifier propertyQualifier);

        bool RemovePropertyQualifier(IPropertyQualifier propertyQualifier);

        IComparingConditionDefinition ComparingConditionDefinition { get; }

        IModelCollection<IPropertyQualifier> PropertyQualifiers { get; }

        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        bool CanAddPropertyQualifier(IPropertyQualifier propertyQualifier);
    }
}
