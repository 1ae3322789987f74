// Stand-in for the catalogue engine: ICatalog, the catalog contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface ICatalog : IMultiCatalog, IModelObject, ILocateableApiObject, IBaseGroupOwner, IDeleteable, IAbleToHaveChangeableName, IAbleToHaveDescription, IAbleToHaveIcon, IPropertyOwnerScope, ICatalogWithSecurity, IStructureItemWithSecurity, IStructureItemWithTableSettings, IAbleToHaveClassId, IConceptAppointer, ILinkScope, IGroupOwner, IStructureItem, IBaseGroup
    {
        IReference Reference { get; }

        string Name { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog CopyTo(IReference reference, string nameOfTheCopy, ClassificationCopyingOptions classificationCopyingOptions, object value);


        int IconCode { get; set; }

        IGroup CreateGroup(Guid id, string name);

    }
}
