/*
 * Declares a reference: a named, located structure item that is also a property owner scope. It
 * holds entries and catalogs, plus document, viewpoint and security roles. Entries are added and
 * removed one at a time, and catalogs are created by name. Copy copies the whole reference under a
 * new name according to ClassificationCopyingOptions.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IReference: IDeleteableApiObject, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, IPropertyOwnerScope, ILocateableApiObject, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveIcon, IAbleToHaveDescription, IStructureItem
    {
        IModelCollection<IReferenceEntry> Entries { get; }

        IModelCollection<ICatalog> Catalogs { get; }

        [MetaMemberType(MemberTypes.Role)]
        IDocumentCatalog DocumentCatalog { get; }

        [MetaMemberType(MemberTypes.Role)]
        IReferenceSecurity Security { get; }

        [MetaMemberType(MemberTypes.Role)]
        IViewpointCatalog ViewpointCatalog { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference WrapperReference { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddEntry(IReferenceEntry entry);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void RemoveEntry(IReferenceEntry entry);

        /// <summary>
        /// Only name is required: iconCode, isEntry and id default to null, and storageType
        /// defaults to Persistent.
        /// </summary>
        ICatalog CreateCatalog(string name, int? iconCode = null, bool? isEntry = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IReference Copy(string nameOfTheCopy, Enums.ClassificationCopyingOptions options);
    }
}
