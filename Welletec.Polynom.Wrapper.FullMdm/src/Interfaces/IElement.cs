/*
 * Declares an element that belongs to a group, links to viewpoints and documents, holds extra
 * location strings, and can be copied or moved between groups. Viewpoints link singly or in bulk,
 * and among the viewpoint operations only the bulk forms carry the unsafe tag.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using System;
using System.Collections.Generic;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IElement : IGroupPropertyOwner, IAbleToHaveChangeableName, IAbleToHaveDescription, IDeleteableApiObject, IDocumentOwner, ILocateableApiObject, ISerialNumberOwner, IApplicableApiObject, IAbleToHaveUniqueId, IAbleToBeRecent, IAbleToBeFavorite, ILinkable, IAbleToHaveElementFactoryLocation
    {
        [MetaMemberType(MemberTypes.Role)]
        IGroup OwnerGroup { get; [Obsolete("Became obsolete in version 24")] set; }
        IModelCollection<IViewpoint> Viewpoints { get; }
        /// <summary>
        /// CreateExtraLocation returns an IStringAttribute, the same type this collection holds.
        /// </summary>
        IModelCollection<IStringAttribute> ExtraLocations { get; }
        IModelCollection<ILinkDefinitionEnd> AvailableLinkDefinitionEndsForCompatibilitySearch { get; }
        Properties.Extensions.Model.StandardReferences.IElement WrapperElement { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IElement CopyTo(IGroup destinationGroup, string nameOfTheCopy, ClassificationItemCopyingOptions options = ClassificationItemCopyingOptions.None);
        void LinkViewpoint(IViewpoint viewpoint);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void LinkViewpoints(IEnumerable<IViewpoint> viewpoints);
        void UnlinkViewpoint(IViewpoint viewpoint);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void UnlinkViewpoints(IEnumerable<IViewpoint> viewpoints);
        string GetBOSimpleLocation();
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IStringAttribute CreateExtraLocation(string extraLocation);
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IGroup destinationGroup);
        bool CanMoveTo(IGroup destinationGroup);
    }
}
