// Stand-in for the catalogue engine: IMultiGroup, the multi group contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiGroup : ILocateableApiObject, IAbleToHaveChangeableName, IAbleToHaveClassId, IAbleToHaveDescription, IAbleToHaveIcon, IAbleToHaveId, IAbleToHaveName, IBaseGroup, IConceptAppointer, IFormulaAppointer, IGroupWithSecurity, IReferenceEntry, IStructureItemWithSecurity, IStructureItemWithTableSettings, IModelObject, IDeleteable, IFavoritesStructureItem
    {
        string Name { get; }

        IGroupSecurity Security { get; }

        bool IsEntry { get; set; }

        string ClassId { get; set; }

        int IconCode { get; set; }

        IAppointedConcept AddConcept(IConcept concept);

        bool RemoveConcept(IConcept concept);

        bool RemoveConceptAndItsOwnRealizations(IConcept concept);

        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IModelCollection<IConcept> Concepts { get; }

        IConceptAppointer SuperAppointer { get; }

        IModelCollection<IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        IHierarchicalTableSettings TableSettings { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        IModelCollection<IUser> UsersWithOwnTableSettings { get; }

        IModelCollection<IMultiCatalogedItem> MultiCatalogedItems { get; }

        bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        void RecalculateUniqueIdForInheritors();

        string GetEffectiveClassId();

        IAppointedConcept GetAppointedConcept(IConcept concept);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);

        bool RemoveMultiCatalogedItem(IMultiCatalogedItem multiCatalogedItem);

        IModelCollection<IModelObject> FilteredItemsOrdered { get; }

        IModelCollection<IGroup> FilteredGroups { get; }

    }
}
