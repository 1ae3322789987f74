// Stand-in for the catalogue engine: ILinkDefinitionEnd, the link definition end contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefinitionEnd : IAbleToHaveChangeableName, IAbsoluteCodeableApiObject, IModelObject, IAbleToHaveDescription
    {
        string Name { get; set; }

        ILinkDefinition Definition { get; }

        LinkDefinitionEndMultiplicity Multiplicity { get; set; }

        string Code { get; set; }

        string Description { get; set; }

        ILinkInstance CreateLinkInstance(ILinkable otherEndElement, ILinkable thisEndElement, ScopeTemporaryCacheInformation scopeTemporaryCacheInformation, bool checkLinkScopes);

        IModelCollection<ILinkInstance> CreateLinkInstances(IElement otherEndElement, List<IElement> thisEndElements, bool checkLinkScopes);

        ILinkInstance DeleteLinkInstance(ILinkable otherEndElement, ILinkable thisEndElement);

        ILinkDefinitionEnd OtherEnd { get; }

        IModelCollection<ILinkInstance> DeleteLinkInstances(ILinkable otherEndElement, object thisEndElements);

        bool AddScope(ILinkScope scope);

        bool RemoveScope(ILinkScope scope);

        bool CanCreateLinkInstance(ILinkable otherEndElement, ILinkable thisEndElement, ScopeTemporaryCacheInformation scopeTemporaryCacheInformation, bool checkLinkScopes);

        bool CanCreateLinkInstances(IElement otherEndElement, List<IElement> thisEndElements, bool checkLinkScopes);

        string FullName { get; }

        string ShortName { get; }

        bool IsMultiple { get; }

        IModelCollection<ILinkScope> Scopes { get; }

        IModelCollection<ILink> Links { get; }

        bool Aggregate { get; set; }

        string RefersAs { get; set; }

        IJoinPointsCount JoinPointsCount { get; }

        string AbsoluteCode { get; }

        IComplexCondition ComplexConditionForScopesRestriction { get; }

        IPropertyOwnerScope FinalScope { get; }

        Guid Id { get; }

        bool Contains(IConcept concept);

        bool CanAddScope(ILinkScope linkScope);

        bool CanRemoveScope(ILinkScope linkScope);

        void SetLinkedPropertyElement(ILinkable thisEndElement, ILinkable otherEndElement, IConceptPropertySource conceptPropertySource, object checkLinkScopes);

        object LinkedItem { get; }
    }
}
