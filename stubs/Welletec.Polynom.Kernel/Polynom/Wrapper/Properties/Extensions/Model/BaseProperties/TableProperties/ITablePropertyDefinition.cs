// Stand-in for the catalogue engine: ITablePropertyDefinition, the table property definition contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyDefinition : IPropertyDefinition, IContract
    {
        ITablePropertyValue EnsurePropertyValue(IContract contract, IPropertyOwner wrapperObject);

        bool RemovePropertyValue(IContract contract, IPropertyOwner wrapperObject);

        bool CanCreatePropertySource(IPropertyDefinition propertyDefinition);

        bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition);

        IModelCollection<ITablePropertyDefinitionColumn> Columns { get; }

        IModelCollection<IPropertySource> AllPropertySources { get; }

        IModelCollection<IContractPropertySource> ContractPropertySources { get; }

        ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumn(IPropertySource propertySource);

        IContractRealization GetContractRealization(IPropertyOwner propertyOwner);

        bool DeletePropertySource(IPropertySource propertySource);

        IPropertySource GetPropertySource(string propDefCode);

        IContractPropertySource GetContractPropertySource(IPropertySource propertySource);

        bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource);
    }
}
