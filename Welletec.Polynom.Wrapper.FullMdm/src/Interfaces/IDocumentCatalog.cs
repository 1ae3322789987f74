/*
 * Declares a document catalog that is also a document group owner and has one factory for document
 * groups.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IDocumentCatalog : IMultiCatalog, ILocateableApiObject, IPropertyOwnerScope, IDocumentGroupOwner, IAbleToHaveClassId, IAbleToHaveChangeableName
    {
        Properties.Extensions.Model.Documents.IDocumentCatalog WrapperDocumentCatalog { get; }

        /// <summary>
        /// Only name is required. isEntry, iconCode and id default to null, and storageType
        /// defaults to ObjectStorageType.Persistent.
        /// </summary>
        IDocumentGroup CreateDocumentGroup(string name, bool? isEntry = null, int? iconCode = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent);
    }
}
