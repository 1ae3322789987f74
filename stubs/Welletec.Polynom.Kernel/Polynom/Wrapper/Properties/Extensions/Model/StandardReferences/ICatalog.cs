// Stand-in for the catalogue engine: ICatalog, the catalog contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface ICatalog : IMultiCatalog, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveIcon, IPropertyOwnerScope, ICatalogWithSecurity, IStructureItemWithSecurity, IStructureItemWithTableSettings, IAbleToHaveClassId, IConceptAppointer, ILinkScope, IGroupOwner, IStructureItem, IBaseGroup
    {
        IReference Reference { get; }

        string Name { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog CopyTo(IReference wrapperReference, string nameOfTheCopy, ClassificationCopyingOptions arg2, object arg3);


        int IconCode { get; set; }

        IGroup CreateGroup(Guid arg0, string name);

    }
}
