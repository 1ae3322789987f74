/*
 * Exposes a linkable-ends tree from the properties model's tree view as a FullMdm API object built
 * on LinkDefClassificationTree. The constructor passes the wrapped tree to the base class, keeps a
 * typed copy, subscribes to it and derives the Identifier. Because this runs after the base
 * constructor, the Identifier set here takes precedence. Write access is read from the wrapped
 * object, viewed as a VirtualTreeView.Tree, on each access. The two Wrapper* views return that
 * same wrapped instance as its classification-tree and ITree types.
 */
using System;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Common;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Binary;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Audit;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Conditions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Configurations;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ConfigurationUnits;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.CommandProcessing;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Derivatives;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurement;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Notes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOLinks;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ICD;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOPropertyOwner;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOChangeTracking;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.NavigationQuery;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Vault.Vaulting;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.CustomStructures;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSnapshots;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Mapping;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ApplicationWorkspace;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Names;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Spps;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOMigration;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Multiposts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements.Units;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Ordering;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Folders.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.UiViewConfigurator;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ModelQueries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Formats;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BasisTypes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Synchronization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ActiveProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Properties.Reference.Tuples;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Queries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Scheduler;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Executor;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ObjectProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.ObjectStates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.Processes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Roles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Channels;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Names.GeneratedNames;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Only WrapperWriteAccess is overridden in this class. The cast it uses to
    /// VirtualTreeView.Tree is checked at run time against the wrapped object.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LinkableEndsTree : LinkDefClassificationTree, ILinkableEndsTree
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkableEndsTree" /> class.
        /// </summary>
        /// <param name="wrapperLinkableEndsTree">The wrapper linkable ends tree.</param>
        /// <param name="registry">The registry.</param>
        /// <param name="subscriptionsManager">The subscriptions manager.</param>
        /// <param name="objectIdMapper">The object identifier mapper.</param>
        public LinkableEndsTree(Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree wrapperLinkableEndsTree, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperLinkableEndsTree, registry, subscriptionsManager, objectIdMapper)
        {
            // Runs after the base constructor, which received the same tree. The subscription and
            // identifier lines below read this property, so it has to be assigned first.
            this.WrapperLinkableEndsTree = wrapperLinkableEndsTree;
            // Registers the wrapped tree with the inherited subscriber. With the previous line
            // moved below this one, null would be passed instead.
            this.MainPropertySubscriber.SubscribeTo(this.WrapperLinkableEndsTree);

            ObjectType objectType;
            // A successful parse of "LinkableEndsTree" into ObjectType makes this the type stored
            // in Identifier, replacing any value set during the LinkDefClassificationTree
            // constructor. A failed parse leaves that earlier value in place. The match against
            // ObjectType member names is case-sensitive.
            if (Enum.TryParse(nameof(LinkableEndsTree), out objectType))
            {
                // The ObjectId is taken from the wrapped tree, so the identifier follows the
                // wrapped model object rather than this API wrapper.
                this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperLinkableEndsTree.ObjectId);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the wrapper write access.
        /// </summary>
        /// <value><c>true</c> if wrapper write access; otherwise, <c>false</c>.</value>
        public override bool WrapperWriteAccess => ((Wrapper.Common.Extensions.Model.VirtualTreeView.Tree)this.WrapperLinkableEndsTree).WriteAccess;

        /// <summary>
        /// Gets the wrapper linkable ends tree.
        /// </summary>
        /// <value>The wrapper linkable ends tree.</value>
        public Wrapper.Properties.Extensions.Model.Links.TreeView.LinkableEndsTree WrapperLinkableEndsTree { get; }
        #endregion

        /// <summary>
        /// Returns the wrapped linkable-ends tree typed as its classification-tree base. Callers
        /// that expect the base tree type therefore get the same object, not a separate wrapper.
        /// The implicit conversion compiles only because the wrapper linkable-ends type derives
        /// from or converts to that base type.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree WrapperLinkDefClassificationTree { 

            // No cast is needed here, and the getter does no work beyond returning the stored
            // reference; it reflects whatever the constructor assigned.
            get { return WrapperLinkableEndsTree; } 
           

        }

        /// <summary>
        /// Same instance once more, exposed through the ITree interface for code that handles trees
        /// generically.
        /// </summary>
        public Wrapper.Common.Extensions.Model.VirtualTreeView.ITree WrapperTree { get { return WrapperLinkableEndsTree; } }
    }
}
