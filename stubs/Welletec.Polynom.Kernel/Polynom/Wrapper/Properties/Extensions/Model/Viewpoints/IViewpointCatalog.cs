// Stand-in for the catalogue engine: IViewpointCatalog, the viewpoint catalog contract of the property model (Viewpoints). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints
{
    public interface IViewpointCatalog : IBaseCatalog, ILocateableApiObject, IModelObject, IBaseGroupOwner, IAbleToHaveChangeableName, IDeleteable, IStructureItemWithSecurity, IFormulaAppointer, IPropertyOwnerScope, IConceptAppointer, IViewpointGroupOwner, ICatalogWithSecurity, IStructureItemWithTableSettings, IAbleToHaveClassId, IStructureItem
    {
        IReference Reference { get; }

        string Name { get; }

        string ClassId { get; set; }




        IViewpointGroup CreateViewpointCatalogNode(string name);

        IViewpointGroup CreateViewpointCatalogNode(Guid id, string name);

        IModelCollection<IViewpointGroup> ViewpointGroups { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        void RecalculateUniqueIdForInheritors();

        string GetEffectiveClassId();

        new ICatalogSecurity Security { get; }
    }
}
