// Stand-in for the catalogue engine: ITablePropertyDefinition, the table property definition contract of the property model (BaseProperties.TableProperties). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties
{
    public interface ITablePropertyDefinition : IPropertyDefinition
    {
        ITablePropertyValue EnsurePropertyValue(IContract arg0, IPropertyOwner wrapperObject);

        bool RemovePropertyValue(IContract arg0, IPropertyOwner wrapperObject);

        bool CanCreatePropertySource(IPropertyDefinition arg0);

        bool CanCreatePropertySource(ILinkDefinitionEnd wrapperLinkDefinitionEnd, IPropertyDefinition wrapperPropertyDefinition);

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<ITablePropertyDefinitionColumn> Columns { get; }

        IModelCollection<IPropertySource> AllPropertySources { get; }

        IModelCollection<IContractPropertySource> ContractPropertySources { get; }

        ITablePropertyDefinitionColumn GetTablePropertyDefinitionColumn(IPropertySource arg0);

        IContractRealization GetContractRealization(IPropertyOwner arg0);

        bool DeletePropertySource(IPropertySource arg0);

        IPropertySource GetPropertySource(string propDefCode);

        IContractPropertySource GetContractPropertySource(IPropertySource arg0);

        bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing.IConceptPropertySource linkedConceptPropertySource);
    }
}
