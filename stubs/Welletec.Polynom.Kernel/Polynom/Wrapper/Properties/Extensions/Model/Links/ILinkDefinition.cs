// Stand-in for the catalogue engine: ILinkDefinition, the link definition contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefinition : IAbsoluteCodeableApiObject, IBaseGroupMember, IConceptAppointer, IModelObject, IDeleteable, IAbleToHaveDescription, IAbleToHaveName
    {
        string Name { get; }

        IReadOnlyList<IStatisticItem> Statistic { get; }

        LinkDefDirection Direction { get; set; }

        bool UseForFiltering { get; set; }

        string Code { get; set; }

        string Description { get; set; }

        void MoveTo(ILinkDefGroup newCatalogNode);

        IComparingConditionDefinition CreateComparingConditionDefinition(string name, string code, bool isMandatory);

        ILinkDefinitionEnd Source { get; }

        ILinkDefinitionEnd Destination { get; }

        ILinkDefGroup OwnerGroup { get; set; }

        string AbsoluteCode { get; }

        IBaseGroup OwnerBaseGroup { get; set; }

        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IConceptAppointer SuperAppointer { get; }

        IModelCollection<IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IModelCollection<IConcept> Concepts { get; }

        IModelCollection<IComparingConditionDefinition> ComparingConditionDefinitions { get; }

        CompatibilityDirection CompatibilityDirection { get; set; }

        Guid Id { get; }

        IAppointedConcept GetAppointedConcept(IConcept concept);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);

        bool CanMoveTo(ILinkDefGroup linkDefGroup);
    }
}
