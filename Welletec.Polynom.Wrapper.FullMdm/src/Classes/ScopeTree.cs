/*
 * Wraps a scope tree from the property model as a Tree API object and exposes its options, its
 * kind and the link definition end held by its manager. Construction follows the other wrappers:
 * base call, stored field, MainPropertySubscriber subscription, then an identifier if "ScopeTree"
 * parses as an ObjectType. Options and Kind are converted from the wrapped tree's enums through
 * EnumConverter, and LinkDefinitionEnd is built through the registry factory.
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
    internal class ScopeTree : Tree, IScopeTree
    {
    /// <summary>
    /// Set once in the constructor; Options, Kind and WrapperTree read through it.
    /// </summary>
    private readonly Properties.Extensions.Model.Scopes.TreeView.ScopeTree _wrapperScopeTree;
        public ScopeTree(Properties.Extensions.Model.Scopes.TreeView.ScopeTree wrapperScopeTree, 
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) 
            : base(wrapperScopeTree, registry, subscriptionsManager, objectIdMapper)
        {
            _wrapperScopeTree = wrapperScopeTree;
                // Subscribes through the field, so the assignment must come first; the
                // subscription uses medium priority and weak-referenced mode.
                MainPropertySubscriber.SubscribeTo(_wrapperScopeTree, new SubscriptionInfo(SubscriptionPriority.Medium), SubscriptionMode.WeakReferenced);
            if (Enum.TryParse<ObjectType>("ScopeTree", out var type))
                Identifier = new ApiObjectIdentifier(type, WrapperScopeTree.ObjectId);
        }

        /// <summary>
        /// Indicates that the object is editable and storable.
        /// </summary>
        public override bool WrapperWriteAccess
        {
           get{ return WrapperScopeTree.WriteAccess;}
        }

        public ILinkDefinitionEnd LinkDefinitionEnd
        {
           // WrapperTree returns the stored ScopeTree, so the casts through CoreTree back to
           // ScopeTree both succeed, and Manager is reached on that same object.
           get{ var wrapperLinkDefinitionEnd = ((Properties.Extensions.Model.Scopes.TreeView.ScopeTree)(Common.Extensions.Model.VirtualTreeView.CoreTree)WrapperTree).Manager.LinkDefinitionEnd;
           	
           		// The registry factory is called on every read, with the manager's link definition
           		// end as input.
           		return  Registry.Factory.CreateLinkDefinitionEnd(wrapperLinkDefinitionEnd);}
        }

        /// <summary>
        /// Tagged as an attribute member; the value is converted from the wrapped tree's options on
        /// each read.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)] 
        public ScopeTreeOptions Options
        {
           get{ return Helpers.EnumConverter.ToScopeTreeOptions(_wrapperScopeTree.Options);}
        }

        /// <summary>
        /// Tagged as an attribute member; the kind is converted through EnumConverter on each read.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)] 
        public ScopeTreeKind Kind
        {
           get{ return Helpers.EnumConverter.ToScopeTreeKind(_wrapperScopeTree.Kind);}
        }

        public Properties.Extensions.Model.Scopes.TreeView.ScopeTree WrapperScopeTree => _wrapperScopeTree;
        /// <summary>
        /// Returns the stored tree as the generic tree view; LinkDefinitionEnd casts this value
        /// back to ScopeTree.
        /// </summary>
        public Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperScopeTree;
    }
}
