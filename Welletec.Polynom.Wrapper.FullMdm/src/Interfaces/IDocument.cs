/*
 * Declares the document contract: a designation role, a creation date, element and owner
 * collections, an owning group, and operations to copy, move, and link or unlink owners. Linking
 * goes through IDocumentOwner, which declares the mirror pair LinkDocument and UnlinkDocument.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDocument : IAbleToHaveChangeableName, IAbleToHaveDescription, IDeleteableApiObject, ILocateableApiObject, IGroupPropertyOwner, ISerialNumberOwner, IApplicableApiObject, IAbleToHaveUniqueId, IAbleToBeFavorite, IFilesOwner, IAbleToBeRecent
    {
        [MetaMemberType(MemberTypes.Role)]
        string Designation { get; set; }
        [MetaMemberType(MemberTypes.Attribute)]
        DateTime CreationDate { get; set; }

        IModelCollection<IElement> Elements { get; }
        IModelCollection<IDocumentOwner> DocumentOwners { get; }
        [MetaMemberType(MemberTypes.Role)]
        IDocumentGroup OwnerGroup { get; [Obsolete("Became obsolete in version 24")] set; }

        Properties.Extensions.Model.Documents.IDocument WrapperDocument { get; }

        /// <summary>
        /// options defaults to ClassificationItemCopyingOptions.None, so a call that passes only
        /// the group and the name uses that value.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IDocument CopyTo(IDocumentGroup destinationGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void LinkDocumentOwner(IDocumentOwner documentOwner);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool UnlinkDocumentOwner(IDocumentOwner documentOwner);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IDocumentGroup destinationGroup);
        bool CanMoveTo(IDocumentGroup destinationGroup);
    }
}
