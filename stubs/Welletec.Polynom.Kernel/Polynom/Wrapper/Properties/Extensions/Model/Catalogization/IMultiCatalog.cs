// Stand-in for the catalogue engine: IMultiCatalog, the multi catalog contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiCatalog : IBaseCatalog, IFormulaAppointer, IReferenceEntry, IModelObject, ILocateableApiObject, IConceptAppointer, ICatalogWithSecurity, IStructureItemWithSecurity, IStructureItemWithTableSettings, IAbleToHaveClassId
    {
        IReference Reference { get; }

        ICatalogSecurity Security { get; }

        string ClassId { get; set; }

        bool IsEntry { get; set; }

        IAppointedConcept AddConcept(IConcept concept);

        bool RemoveConcept(IConcept concept);

        bool RemoveConceptAndItsOwnRealizations(IConcept concept);

        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IModelCollection<IConcept> Concepts { get; }

        IConceptAppointer SuperAppointer { get; }

        IModelCollection<IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IHierarchicalTableSettings TableSettings { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        IModelCollection<IUser> UsersWithOwnTableSettings { get; }

        void RecalculateUniqueIdForInheritors();

        string GetEffectiveClassId();

        bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        IAppointedConcept GetAppointedConcept(IConcept concept);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);


        IModelCollection<IGroup> FilteredGroups { get; }
    }
}
