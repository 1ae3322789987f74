// Stand-in for the catalogue engine: IViewpointGroup, the viewpoint group contract of the property model (Viewpoints). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointGroup : ILocateableApiObject, IBaseGroup, IModelObject, IDeleteable, IBaseGroupOwner, IAbleToHaveIcon, IStructureItemWithSecurity, IConceptAppointer, IPropertyOwnerScope, IViewpointGroupOwner, IGroupWithSecurity, IFormulaAppointer, IStructureItemWithTableSettings, IAbleToHaveClassId, IStructureItem, IFavoritesStructureItem
    {
        string Name { get; }

        IViewpointCatalog ParentCatalog { get; }

        IModelCollection<IViewpoint> Viewpoints { get; }

        IGroupSecurity Security { get; }

        string ClassId { get; set; }

        int IconCode { get; set; }

        IViewpoint CreateViewpoint(string name, byte number);

        IViewpoint CreateViewpoint(Guid id, string name, byte number);

        IReference StructureItemReference { get; }

        IViewpointGroup CopyTo(IViewpointCatalog viewpointCatalog, string nameOfTheCopy, ClassificationCopyingOptions options);

        IViewpointGroup CopyTo(IViewpointGroup viewpointGroup, string nameOfTheCopy, ClassificationCopyingOptions options);

        IViewpointCatalog BaseCatalog { get; }

        IViewpointGroup CreateViewpointCatalogNode(string name);

        IViewpointGroup CreateViewpointCatalogNode(Guid id, string name);

        bool CanMoveTo(IViewpointGroup viewpointGroup);

        object MoveTo(IViewpointGroup viewpointGroup);

        IGroup BaseParentGroup { get; }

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

        IModelCollection<IViewpointGroup> ViewpointGroups { get; }

        IViewpointGroup ParentGroup { get; }

        IHierarchicalTableSettings TableSettings { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        IModelCollection<IUser> UsersWithOwnTableSettings { get; }

        void RecalculateUniqueIdForInheritors();

        string GetEffectiveClassId();

        bool CanAddAppointedFormula(IFormulaTargetQualifier formulaTargetQualifier, IFormula formula);

        IAppointedConcept GetAppointedConcept(IConcept concept);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept);

        bool Contains(IPropertyOwner propertyOwner);

        object Identifier { get; }



    }
}
