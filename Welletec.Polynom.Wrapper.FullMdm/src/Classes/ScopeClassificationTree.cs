/*
 * Wraps a scope classification tree from the property model as a ClassificationTree API object.
 * The constructor hands the tree to the base and stores it. It then subscribes
 * MainPropertySubscriber to it and builds an identifier when the type name parses as an
 * ObjectType. The Wrapper* properties return the stored tree as the scope, classification and
 * generic tree views.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using MemberTypes = Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes;
#pragma warning disable CS1591

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal class ScopeClassificationTree : 
        ClassificationTree, IScopeClassificationTree
    {
    /// <summary>
    /// Set once in the constructor; the three Wrapper* views return this instance.
    /// </summary>
    private readonly Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree _wrapperScopeClassificationTree;
        public ScopeClassificationTree(Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree wrapperScopeClassificationTree, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperScopeClassificationTree, registry, subscriptionsManager, objectIdMapper)
        {
            _wrapperScopeClassificationTree = wrapperScopeClassificationTree;
                // Subscribes through the field, so it must follow the assignment; the subscription
                // uses medium priority and weak-referenced mode.
                MainPropertySubscriber.SubscribeTo(_wrapperScopeClassificationTree, new SubscriptionInfo(SubscriptionPriority.Medium), SubscriptionMode.WeakReferenced);
            // With no matching ObjectType member, Identifier is not assigned here.
            if (Enum.TryParse<ObjectType>("ScopeClassificationTree", out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperScopeClassificationTree.ObjectId);
        }

        /// <summary>
        /// Indicates that the object is editable and storable.
        /// </summary>
        public override bool WrapperWriteAccess
        {
           // Write access is read from the wrapped tree on every call.
           get{ return WrapperScopeClassificationTree.WriteAccess;}
        }

        public Properties.Extensions.Model.StandardReferences.TreeView.ScopeClassificationTree WrapperScopeClassificationTree => _wrapperScopeClassificationTree;
        /// <summary>
        /// Both this and WrapperTree convert the same stored tree implicitly, so every view refers
        /// to one object.
        /// </summary>
        public Properties.Extensions.Model.StandardReferences.TreeView.ClassificationTree WrapperClassificationTree => WrapperScopeClassificationTree;
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperScopeClassificationTree;
    }
}
