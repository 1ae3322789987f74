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
    public interface ILinkDefinitionEnd : IAbleToHaveChangeableName, IAbsoluteCodeableApiObject, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Name { get; set; }

        ILinkDefinition Definition { get; }

        LinkDefinitionEndMultiplicity Multiplicity { get; set; }

        string Code { get; set; }

        string Description { get; set; }

        ILinkInstance CreateLinkInstance(ILinkable otherEndElement, ILinkable thisEndElement, ScopeTemporaryCacheInformation arg2, bool arg3);

        IModelCollection<ILinkInstance> CreateLinkInstances(IElement otherEndElement, List<IElement> thisEndElements, bool arg2);

        ILinkInstance DeleteLinkInstance(ILinkable otherEndElement, ILinkable thisEndElement);

        ILinkDefinitionEnd OtherEnd { get; }

        IModelCollection<ILinkInstance> DeleteLinkInstances(ILinkable otherEndElement, object thisEndElements);

        bool AddScope(ILinkScope scope);

        bool RemoveScope(ILinkScope scope);

        bool CanCreateLinkInstance(ILinkable arg0, ILinkable arg1, ScopeTemporaryCacheInformation arg2, bool arg3);

        bool CanCreateLinkInstances(IElement otherEndElement, List<IElement> thisEndElements, bool arg2);

        string FullName { get; }

        string ShortName { get; }

        bool IsMultiple { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.ILinkScope> Scopes { get; }

        IModelCollection<ILink> Links { get; }

        bool Aggregate { get; set; }

        string RefersAs { get; set; }

        IJoinPointsCount JoinPointsCount { get; }

        string AbsoluteCode { get; }

        IComplexCondition ComplexConditionForScopesRestriction { get; }

        IPropertyOwnerScope FinalScope { get; }

        Guid Id { get; }

        bool Contains(IConcept arg0);

        bool CanAddScope(ILinkScope arg0);

        bool CanRemoveScope(ILinkScope arg0);

        void SetLinkedPropertyElement(ILinkable wrapperLinkable, ILinkable wrapperLinkable1, IConceptPropertySource WrapperConceptPropertySource, object checkLinkScopes);

        object LinkedItem { get; }
    }
}
