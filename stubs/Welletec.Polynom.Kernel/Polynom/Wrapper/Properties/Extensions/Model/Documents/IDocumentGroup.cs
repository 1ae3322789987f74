// Stand-in for the catalogue engine: IDocumentGroup, the document group contract of the property model (Documents). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents
{
    public interface IDocumentGroup : IMultiGroup, IDocumentGroupOwner, IPropertyOwnerScope, IModelObject, IBaseGroupOwner, IStructureItem, IFavoritesStructureItem
    {
        IDocumentCatalog ParentCatalog { get; }

        IReference StructureItemReference { get; }

        string Name { get; }

        IModelCollection<IModelObject> FilteredItemsOrdered { get; }

        bool CanCreateMultiCatalogedElement(IDocument document);

        bool ExcludeMultiCatalogedElement(IDocument document);

        IDocumentGroup CopyTo(IDocumentCatalog documentCatalog, string nameOfTheCopy, ClassificationCopyingOptions options, object value);

        IDocumentGroup CopyTo(IDocumentGroup documentGroup, string nameOfTheCopy, ClassificationCopyingOptions options, object value);

        bool CanMoveTo(object value);

        object MoveTo(object documentGroup);

        IGroup BaseParentGroup { get; }

        IDocument CreateDocument(string name, byte number);

        IDocument CreateDocument(Guid id, string name, byte number);

        IDocumentGroup CreateDocumentCatalogNode(string name);

        IDocumentGroup CreateDocumentCatalogNode(Guid id, string name);

        IReference DerivedReference { get; }



        IDocumentGroup ParentGroup { get; }

        IModelCollection<IDocumentGroup> DocumentGroups { get; }

        IModelCollection<IDocument> Documents { get; }

        bool Contains(IPropertyOwner propertyOwner);

        object Identifier { get; }

        IMultiCatalogedItem CreateMultiCatalogedElement(IDocument document);

        IMultiCatalogedItem CreateMultiCatalogedElement(IDocument document, Guid multiCatalogedItemId);


    }
}
