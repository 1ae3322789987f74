// Stand-in for the catalogue engine: IConcept, the concept contract of the property model (Concepts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConcept : IContract, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription, IPropertyOwnerScope, ILinkScope, IAbleToHaveId
    {
        IPropertySource GetPropertySource(IPropertyDefinition propertyDefinition);

        IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource);

        string Name { get; set; }

        IConceptPropertySource GetConceptPropertySource(object propertySource);

        IConcept CreateSubConcept(string name);

        IConcept CreateSubConcept(Guid id, string name);

        string Code { get; set; }

        string Description { get; set; }


        IModelCollection<IConceptPropertySource> GetConceptPropertySources(IPropertyDefinition propertyDefinition);

        bool CanCreatePropertySource(IPropertyDefinition propertyDefinition);

        bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition);

        bool DeletePropertySource(IPropertySource source);

        IModelCollection<IConcept> DeleteWithSubConcepts();

        IModelCollection<IPropertySource> AllPropertySources { get; }

        IModelCollection<IContractPropertySource> ContractPropertySources { get; }

        IModelCollection<IPropertySource> PropertySources { get; }

        IModelCollection<IConceptAppointer> Appointers { get; }

        IConcept SuperConcept { get; }

        IModelCollection<IConcept> SubConcepts { get; }

        IModelCollection<IConceptPropertySource> ConceptPropertySources { get; }

        IModelCollection<IConcept> AllSuperConcepts { get; }

        IModelCollection<IConcept> AllSubConcepts { get; }

        Guid Id { get; }

        IContractRealization GetContractRealization(IPropertyOwner propertyOwner);

        bool IsKindOf(IConcept concept);

        IAppointedConcept GetAppointedConcept(IGroup group);

        IPropertySource GetPropertySource(string propertyDefinitionCode);

        bool CanCreatePropertySource(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource);

        IConcept CreateSubConcept(string name, string code);

        IConcept CreateSubConcept(Guid id, string name, string code);
    }
}
