/*
 * Adapts a link-definition catalog from the properties model into the FullMdm catalog API, on top
 * of BaseCatalog. The constructor hands the wrapped catalog to BaseCatalog, keeps its own typed
 * copy, registers it for property notifications and derives the Identifier. CreateLinkDefGroup
 * asks the wrapped catalog for a new catalog node inside the group logger and converts the result
 * through Registry.Factory. LinkDefGroups wraps the wrapped catalog's group list once and reuses
 * that wrapping. The remaining members expose the same wrapped catalog under several wrapper
 * interfaces and forward liveness and SignAllDerived calls to it.
 */
using drawing = System.Drawing;

using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Binary;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Audit;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Configurations;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ConfigurationUnits;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Derivatives;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurement;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Notes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOLinks;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOLifeCycle;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOCommandProcessing;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOPropertyOwner;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOChangeTracking;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.NavigationQuery;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Vault.Vaulting;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.CustomStructures;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSnapshots;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Mapping;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ApplicationWorkspace;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Names.LocalNames;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Spps;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOMigration;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Multiposts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements.Units;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Folders.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.UiViewConfigurator;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ModelQueries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Formats;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Synchronization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ActiveProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Queries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Scheduler;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Executor;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ObjectProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.ObjectStates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.Processes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Roles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Channels;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Common;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Storage type and write access are not cached. They are read from the wrapped catalog through
    /// IStoreable on each access, so they always reflect the wrapped object's current values.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LinkDefCatalog : BaseCatalog, ILinkDefCatalog
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LinkDefCatalog" /> class.
        /// </summary>
        /// <param name="wrapperLinkDefCatalog">Link definition catalog wrapper.</param>
        /// <param name="registry">The registry.</param>
        /// <param name="subscriptionsManager">The subscriptions manager.</param>
        /// <param name="objectIdMapper">Object identifier mapper.</param>
        public LinkDefCatalog(Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog wrapperLinkDefCatalog, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(wrapperLinkDefCatalog, registry, subscriptionsManager, objectIdMapper)
		{
            // Runs after the BaseCatalog constructor, which already received the same object. The
            // catalog-specific members below use this typed copy.
            this.WrapperLinkDefCatalog = wrapperLinkDefCatalog;
			// The subscription reads WrapperLinkDefCatalog, so it has to follow the assignment
			// above; in the reverse order the subscriber would receive null.
			this.MainPropertySubscriber.SubscribeTo(this.WrapperLinkDefCatalog);
			
			ObjectType objectType;
			// The base constructor has finished by this point. A successful parse therefore sets
			// Identifier from the ObjectType member named "LinkDefCatalog" and the wrapped
			// ObjectId, replacing anything BaseCatalog may have assigned. If ObjectType has no
			// such member, the parse fails and the earlier value stays.
			if(Enum.TryParse(nameof(LinkDefCatalog), out objectType))
			{
				this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperLinkDefCatalog.ObjectId);
			}
		}
		#endregion

        #region Properties

        /// <summary>
        /// Gets the type of the wrapper storage.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)this.WrapperLinkDefCatalog).StorageType);

        /// <summary>
        /// Gets a value indicating whether the wrapper write access.
        /// </summary>
        public override bool WrapperWriteAccess => ((IStoreable)this.WrapperLinkDefCatalog).WriteAccess;

        /// <summary>
        /// Gets the wrapper link definition catalog.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Links.ILinkDefCatalog WrapperLinkDefCatalog { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Creates the full linkdef group.
        /// </summary>
        /// <param name="name">Node name.</param>
        /// <param name="id">Identifier.</param>
        /// <param name="storageType">Type of the storage.</param>
        /// <returns>ILinkDefGroup.</returns>
		public ILinkDefGroup CreateLinkDefGroup(string name, Guid? id = default(Guid?), ObjectStorageType storageType = ObjectStorageType.Persistent)
		{
			// The node is created inside the delegate passed to LinkDefGroupLogger.LogCreating,
			// and the value that call returns becomes the wrapper group. When id.HasId() is true,
			// the node is created with id.Value. Otherwise only the name is passed, and the
			// wrapped catalog's name-only overload decides the identifier.
			var wrapperLinkDefGroup = Registry.EventLoggersSource.LinkDefGroupLogger.LogCreating(() => id.HasId() ? this.WrapperLinkDefCatalog.CreateLinkDefinitionCatalogNode(id.Value, name) : this.WrapperLinkDefCatalog.CreateLinkDefinitionCatalogNode(name));
            // The caller receives the factory's API-level group built from the wrapper node, not
            // the wrapper node itself.
            return Registry.Factory.CreateLinkDefGroup(wrapperLinkDefGroup);
		}
		#endregion

        #region LinkDefGroups

        /// <summary>
        /// Gets the link def groups.
        /// </summary>
        public IModelCollection<ILinkDefGroup> LinkDefGroups => (_linkDefGroupsMember ?? (_linkDefGroupsMember = Registry.Factory.CreateCollectionMember<Wrapper.Properties.Extensions.Model.Links.ILinkDefGroup, ILinkDefGroup>(this.WrapperLinkDefCatalog.LinkDefGroups, this, "LinkDefGroups"))).Collection;

        /// <summary>
        /// Link def catalog link def groups member.
        /// </summary>
        private ICollectionWrappingMember<ILinkDefGroup> _linkDefGroupsMember;
        #endregion



        /// <summary>
        /// Each of these properties returns the one WrapperLinkDefCatalog instance, typed as a
        /// different wrapper interface, so code working through any of them acts on the same
        /// object. The implicit conversions compile only because the wrapper catalog type
        /// implements every one of those interfaces.
        /// </summary>
        public Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog { get{ return WrapperLinkDefCatalog; } }
        //ILocateableApiObject
        public Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject { get { return WrapperLinkDefCatalog; } }
        
        //IAbleToHaveName
        public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName { get { return WrapperLinkDefCatalog; } }

        //ILinkDefGroupOwner
        public Wrapper.Properties.Extensions.Model.Links.ILinkDefGroupOwner WrapperLinkDefGroupOwner { get { return WrapperLinkDefCatalog; } }
        /// <summary>
        /// Same instance again, seen as a base group owner. Groups reached through this view belong
        /// to the same catalog that LinkDefGroups reads from.
        /// </summary>
        public Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner { get { return WrapperLinkDefCatalog; } }


        /// <summary>
        /// Wrappers the is alive.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public override bool WrapperIsAlive()
        {
            // Returns false when WrapperLinkDefCatalog is null, through ?. and ??; otherwise it
            // returns the wrapped object's IsAlive. The explicit cast is checked at run time, so
            // an instance that does not implement IAbleToDie throws InvalidCastException instead
            // of yielding false.
            return ((IAbleToDie)this.WrapperLinkDefCatalog)?.IsAlive ?? false;
        }

        /// <summary>
        /// Marks derived data at two levels: the inherited implementation, then the wrapped
        /// catalog's own SignAllDerived.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base call comes first, so the wrapped catalog is signed after the inherited
            // layers. A null WrapperLinkDefCatalog skips only the second step, through the ?.
            // operator.
            base.WrapperSignAllDerived();
            ((Wrapper.Common.Extensions.Model.IModelObject)this.WrapperLinkDefCatalog)?.SignAllDerived();
        }
    }
}
