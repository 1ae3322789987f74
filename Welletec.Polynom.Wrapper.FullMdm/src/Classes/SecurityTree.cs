/*
 * Wraps a security tree-view object as an API tree. The constructor hands the object to the Tree
 * base, keeps it, subscribes the main property subscriber to it, and sets Identifier from its
 * ObjectId when the text "SecurityTree" parses as an Enums.ObjectType value.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(Attributes.GenerationOptions.ShouldBeGenerated)]

    internal class SecurityTree : Tree, ISecurityTree
    {
        public SecurityTree(Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree wrapperSecurityTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperSecurityTree, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperSecurityTree = wrapperSecurityTree;
            MainPropertySubscriber.SubscribeTo(WrapperSecurityTree);
            if (System.Enum.TryParse("SecurityTree", out Enums.ObjectType objType))
            {
                Identifier = new ApiObjectIdentifier(objType, WrapperSecurityTree.ObjectId);
            }
        }

        /// <summary>
        /// Write access comes from the wrapped tree's WriteAccess flag.
        /// </summary>
        public override bool WrapperWriteAccess
        {
            get
            {
                return WrapperSecurityTree.WriteAccess;
            }
        }

        public Welletec.Polynom.Wrapper.Security.Extensions.Model.TreeView.SecurityTree WrapperSecurityTree { get; }

        /// <summary>
        /// Returns the same instance as WrapperSecurityTree, typed as the generic virtual tree
        /// interface.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree WrapperTree
        {
            get
            {
                return WrapperSecurityTree;
            }
        }
    }
}
