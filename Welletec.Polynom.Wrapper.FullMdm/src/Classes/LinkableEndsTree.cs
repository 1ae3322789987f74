/*
 * Presents a wrapper-level tree of linkable ends as the API ILinkableEndsTree, extending
 * LinkDefClassificationTree. The same wrapper goes to the base constructor and is also kept under
 * its own typed property. The write-access flag and the two view properties read that property.
 * The view properties return that one object typed as the classification tree and as the generic
 * tree.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView;
using System;
using WrapperLinkableEndsTree = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
	/// <summary>
	/// Tree of linkable ends
	/// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
	internal class LinkableEndsTree : LinkDefClassificationTree, ILinkableEndsTree
	{
		/// <summary>
		/// Creates new instance of <see cref="LinkableEndsTree"/>
		/// </summary>
		public LinkableEndsTree(WrapperLinkableEndsTree wrapperLinkableEndsTree, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperLinkableEndsTree, registry, subscriptionsManager, objectIdMapper)
		{
			WrapperLinkableEndsTree = wrapperLinkableEndsTree;
			// Subscribes to the stored wrapper at normal priority, so it relies on the property
			// assigned just before.
			MainPropertySubscriber.SubscribeTo(WrapperLinkableEndsTree, new SubscriptionInfo(SubscriptionPriority.Normal));
			// Parsing the member's own name yields ObjectType.LinkableEndsTree, so the identifier
			// pairs that type with the wrapper's ObjectId.
			if (Enum.TryParse(nameof(ObjectType.LinkableEndsTree), out ObjectType objectType))
			{
				Identifier = new ApiObjectIdentifier(objectType, WrapperLinkableEndsTree.ObjectId);
			}
		}

		#region Properties

		/// <summary>
		/// True if has write access to object
		/// </summary>
		public override bool WrapperWriteAccess => WrapperLinkableEndsTree.WriteAccess;

		/// <summary/>
		public WrapperLinkableEndsTree WrapperLinkableEndsTree { get; }

		/// <summary/>
		public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree WrapperLinkDefClassificationTree => WrapperLinkableEndsTree;

		/// <summary/>
		public Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.ITree WrapperTree => WrapperLinkableEndsTree;

		#endregion Properties
	}
}
