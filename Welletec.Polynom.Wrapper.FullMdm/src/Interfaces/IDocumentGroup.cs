/*
 * Declares a document group that sits under an optional parent group and a required catalog. It
 * holds documents and statistics, and through IDocumentGroupOwner it can own groups itself.
 * Documents come in either through CreateDocument or through AddDocument, which returns the
 * cataloged item. CanAddDocument and CanMoveTo pair with the tagged AddDocument and MoveTo.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDocumentGroup : IMultiGroup, ILocateableApiObject, IPropertyOwnerScope, IDocumentGroupOwner
    {
        /// <summary>
        /// This is nullable while ParentCatalog is not, so callers must handle a null parent group
        /// but can rely on a catalog being present.
        /// </summary>
        IDocumentGroup? ParentGroup { get; }
        IDocumentCatalog ParentCatalog { get; }
        IModelCollection<IDocument> Documents { get; }
        IReadOnlyList<IStatisticItem> Statistic { get; }
        Properties.Extensions.Model.Documents.IDocumentGroup WrapperDocumentGroup { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IMultiCatalogedItem AddDocument(IDocument document);
        /// <summary>
        /// This overload lets the caller supply the identifier of the returned cataloged item.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IMultiCatalogedItem AddDocument(IDocument document, Guid multiCatalogedItemId);
        bool CanAddDocument(IDocument document);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool RemoveDocument(IDocument document);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IDocumentGroup CopyTo(IDocumentGroupOwner groupOwner, string nameOfTheCopy, ClassificationCopyingOptions options = ClassificationCopyingOptions.None);
        bool CanMoveTo(IDocumentGroupOwner groupOwner);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IDocumentGroupOwner groupOwner);

        /// <summary>
        /// id is written as default, which for Guid? is null, the same as the other optional
        /// arguments. storageType defaults to Persistent and protection to None.
        /// </summary>
        IDocument CreateDocument(string name, string? description = null, string? designation = null, DateTime? creationDate = null, Guid? id = default, ObjectStorageType storageType = ObjectStorageType.Persistent, Protection protection = Protection.None);
        IDocumentGroup CreateDocumentGroup(string name, bool? isEntry = null, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
    }
}
