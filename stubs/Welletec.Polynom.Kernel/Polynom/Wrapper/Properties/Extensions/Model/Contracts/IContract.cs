// Stand-in for the catalogue engine: IContract, the contract contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Engine.Core.Entity;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContract : IModelObject, IAbsoluteCodeableApiObject
    {
        string Name { get; }

        IContractPropertySource GetContractPropertySource(object propertySource);

        void UpdatePropertySource(IPropertySource propertySource, IPropertyDefinition propertyDefinition);

        void UpdatePropertySource(IPropertySource propertySource, ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource conceptPropertySource);

        void UpdatePropertySource(IPropertySource propertySource, ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition);

        IPropertySource CreatePropertySource(IPropertyDefinition propertyDefinition);

        IPropertySource CreatePropertySource(IPropertyDefinition propertyDefinition, CoreObjectStorageType storageType);

        IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition);

        IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition, CoreObjectStorageType storageType);

        IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource);

        IPropertySource CreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource, CoreObjectStorageType storageType);
    }
}
