/*
 * Presents a lower-level classification tree through the FullMdm IClassificationTree interface,
 * building on the general tree wrapper. The constructor stores the wrapped tree, subscribes to it
 * and sets the identifier; the only own member is Options, converted from the wrapped tree's
 * options on each read.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ClassificationTree : Tree, Wrapper.FullMdm.Interfaces.IClassificationTree
    {
        public ClassificationTree(
            Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree wrapperClassificationTree,
            Wrapper.FullMdm.Registries.IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper) : base(wrapperClassificationTree,
            registry, subscriptionsManager, objectIdMapper)
        {
            WrapperClassificationTree = wrapperClassificationTree;
            MainPropertySubscriber.SubscribeTo(WrapperClassificationTree);
            if (Enum.TryParse("ClassificationTree", out ObjectType type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperClassificationTree.ObjectId);
            }
        }

        public override bool WrapperWriteAccess => WrapperClassificationTree.WriteAccess;

        #region Extender properties
        /// <summary>
        /// Marked as an attribute-type meta member; it is read-only, with no setter or logging.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public FullMdm.Enums.ClassificationTreeOptions Options =>
            FullMdm.Helpers.EnumConverter.ToClassificationTreeOptions(WrapperClassificationTree.Options);
        #endregion //Extender properties
        

        #region Properties
        public Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree WrapperClassificationTree { get; }

        /// <summary>
        /// Gives base-class code the wrapped tree through its general ITree view.
        /// </summary>
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperClassificationTree;

        #endregion //Properties
    }
}
