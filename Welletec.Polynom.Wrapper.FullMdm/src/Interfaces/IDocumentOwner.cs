/*
 * Declares an object that documents can be linked to, with an AllDocuments collection of
 * owned-document entries beside Documents. LinkDocument and UnlinkDocument mirror
 * IDocument.LinkDocumentOwner and UnlinkDocumentOwner, and in both pairs the unlink form returns
 * bool.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDocumentOwner : IAbleToHaveId
    {
        IModelCollection<IOwnedDocument> AllDocuments { get; }
        IModelCollection<IDocument> Documents { get; }
        Properties.Extensions.Model.Documents.IDocumentOwner WrapperDocumentOwner { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void LinkDocument(IDocument document);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool UnlinkDocument(IDocument document);
    }
}
