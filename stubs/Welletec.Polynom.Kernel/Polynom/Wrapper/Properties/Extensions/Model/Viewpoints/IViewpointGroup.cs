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

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointGroup : ILocateableApiObject, IBaseGroup, IModelObject, IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon, IStructureItemWithSecurity, IConceptAppointer, IPropertyOwnerScope, IViewpointGroupOwner, IGroupWithSecurity, IFormulaAppointer, IStructureItemWithTableSettings, IAbleToHaveClassId, IStructureItem, IFavoritesStructureItem
    {
        string Name { get; }

        ICatalog ParentCatalog { get; }

        IModelCollection<IViewpoint> Viewpoints { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IGroupSecurity Security { get; }

        string ClassId { get; set; }

        int IconCode { get; set; }

        IViewpoint CreateViewpoint(string name, byte arg1);

        IViewpoint CreateViewpoint(Guid arg0, string name, byte arg2);

        IReference StructureItemReference { get; }

        IViewpointGroup CopyTo(IViewpointCatalog viewpointCatalog, string nameOfTheCopy, ClassificationCopyingOptions options);

        IViewpointGroup CopyTo(IViewpointGroup viewpointGroup, string nameOfTheCopy, ClassificationCopyingOptions options);

        IViewpointCatalog BaseCatalog { get; }

        IViewpointGroup CreateViewpointCatalogNode(string name);

        IViewpointGroup CreateViewpointCatalogNode(Guid id, string name);

        bool CanMoveTo(IViewpointGroup arg0);

        object MoveTo(IViewpointGroup wrapperViewpointGroup);

        IGroup BaseParentGroup { get; }

        IAppointedConcept AddConcept(IConcept wrapperConcept);

        bool RemoveConcept(IConcept wrapperConcept);

        bool RemoveConceptAndItsOwnRealizations(IConcept wrapperConcept);

        IModelCollection<IAppointedFormula> AppointedFormulas { get; }

        IModelCollection<IAppointedFormula> AllAppointedFormulas { get; }

        IModelCollection<IAppointedConcept> AppointedConcepts { get; }

        IModelCollection<IAppointedConcept> AllAppointedConcepts { get; }

        IModelCollection<IAppointedConcept> EffectiveAppointedConcepts { get; }

        IModelCollection<IConcept> Concepts { get; }

        IConceptAppointer SuperAppointer { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer> SubAppointers { get; }

        bool IsReverseOrder { get; set; }

        IModelCollection<IViewpointGroup> ViewpointGroups { get; }

        IViewpointGroup ParentGroup { get; }

        IHierarchicalTableSettings TableSettings { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        IUserTableSettings TableSettingsForCurrentUser { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser> UsersWithOwnTableSettings { get; }

        void RecalculateUniqueIdForInheritors();

        string GetEffectiveClassId();

        bool CanAddAppointedFormula(IFormulaTargetQualifier arg0, IFormula arg1);

        IAppointedConcept GetAppointedConcept(IConcept arg0);

        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept arg0);

        bool Contains(IPropertyOwner arg0);

        object Identifier { get; }



    }
}
