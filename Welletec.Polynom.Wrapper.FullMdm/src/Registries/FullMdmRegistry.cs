/*
 * Holds the services one session works through: the main and event-log object spaces, the model
 * registries, the id mapper, the operation manager and the client mode control. The constructor
 * sets the fixed dependencies. Register later supplies Factory and SessionObjects, and
 * SetTransactionManager supplies the transaction manager, so members that go through Factory work
 * only after Register. These include SecurityManager, Storage, FullTextIndex,
 * CreateCollectionWrappingMember and GetPropertyOwnerScopeItems. Sub-registries and location
 * strategies are built on first read, given this instance and then reused. Exclusive mode is
 * switched on both object spaces together.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Core.Entity.ObjectSpace;
using Welletec.Polynom.Engine.Core.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ITicket = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicket;
using IStorage = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStorage;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    public partial class FullMdmRegistry : IFullMdmRegistry
    {
        /// <summary>
        /// Read only by IsExclusive, so the event-log object space enters and leaves exclusive mode
        /// together with ObjectSpace.
        /// </summary>
        private readonly IObjectSpace _eventLogObjectSpace;

        /// <summary>
        /// The lazily built sub-registry fields below stay null until their matching property is
        /// first read, then keep that instance; nothing here locks, so first reads from two threads
        /// could each build one.
        /// </summary>
        private IAsyncOperationRegistry _asyncOperationRegistry;

        private IConditionRegistry _conditionRegistry;

        private IOrmRegistry _ormRegistry;

        private IPropertyOwnerScopeRegistry _propertyOwnerScopeRegistry;

        private ISearchEngineRegistry _searchEngineRegistry;

        private ISimilarNameRegistry _similarNameRegistry;

        private TreeRegistry _treeRegistry;

        private IList<ILocateStrategy> _locationStrategies;

        /// <summary>
        /// The initializer runs once per instance, so the default is the culture current on the
        /// constructing thread at that moment, not at each read.
        /// </summary>
        public CultureInfo CurrentCultureInfo { get; set; } = CultureInfo.CurrentCulture;

        /// <summary>
        /// Of the two event-log registries, the first is read by GetModelObject and the second is
        /// handed to EventLoggersSource; securityClientManager is stored as ClientModeControl.
        /// </summary>
        public FullMdmRegistry(IObjectSpace objectSpace, IObjectSpace eventLogObjectSpace,
            ITicketsModelRegistry registry, IEventLogRecordsModelRegistry eventLogRecordsModelRegistry, IEventLogRecordsModelRegistry eventLogRecordsModelRegistryLogWriter,
            IObjectIdMapper objectIdMapper, IOperationManager operationManager, IClientModeControl securityClientManager)
        {
            _eventLogObjectSpace = eventLogObjectSpace;

            ObjectSpace = objectSpace;

            TicketsModelRegistry = registry;

            EventLogRecordsModelRegistry = eventLogRecordsModelRegistry;
            EventLogRecordsModelRegistryLogWriter = eventLogRecordsModelRegistryLogWriter;

            ObjectIdMapper = objectIdMapper;
            OperationManager = operationManager;
            ClientModeControl = securityClientManager;

            // Needs TicketsModelRegistry and EventLogRecordsModelRegistryLogWriter already
            // assigned above, since both are read here.
            EventLoggersSource = new EventLoggersSource(EventLogRecordsModelRegistryLogWriter, TicketsModelRegistry.PropertiesModelRegistry);
            // Placed last so the behavior receives an instance whose constructor-set properties
            // are filled; Factory is still null at this point.
            PropertyOwnerBehavior = new PropertyOwnerBehavior(this);
        }

        public EventLoggersSource EventLoggersSource { get; }

        public PropertyOwnerBehavior PropertyOwnerBehavior { get; }
        
        public IFullMdmFactory Factory { get; private set; }
        
        public ISessionObjects SessionObjects { get; private set; }

        /// <summary>
        /// Each read calls Factory again with the current security manager from the properties
        /// registry; nothing is cached in this class.
        /// </summary>
        public ISecurityManager SecurityManager => Factory.CreateSecurityManager(PropertiesModelRegistry.SecurityModelRegistry.SecurityManager);

        public IStorage Storage => Factory.CreateStorage(PropertiesModelRegistry.StorageModelRegistry.StorageOptions);
        
        public IFullTextIndex FullTextIndex => Factory.CreateFullTextIndex();

        public IPropertiesModelRegistry PropertiesModelRegistry => TicketsModelRegistry.PropertiesModelRegistry;

        public IStorageModelRegistry StorageModelRegistry => TicketsModelRegistry.PropertiesModelRegistry.StorageModelRegistry;

        /// <summary>
        /// The getter reads only the main object space; the event-log one is assumed to follow it
        /// because the setter always changes both.
        /// </summary>
        public bool IsExclusive
        {
            get => ObjectSpace.IsExclusiveMode;
            set
            {
                // Returning when unchanged avoids a second Begin or End call on either object
                // space; for example, setting true twice begins exclusive mode once.
                if (IsExclusive == value)
                {
                    return;
                }

                if (value)
                {
                    // Main object space first, then the event log; ending uses the same order.
                    ObjectSpace.BeginExclusiveMode();
                    _eventLogObjectSpace.BeginExclusiveMode();
                    return;
                }

                ObjectSpace.EndExclusiveMode();
                _eventLogObjectSpace.EndExclusiveMode();
            }
        }
        
        /// <summary>
        /// Must run before any Factory-based member; calling it again replaces both values.
        /// </summary>
        public void Register(IFullMdmFactory factory, ISessionObjects sessionObjects)
        {
            Factory = factory;
            SessionObjects = sessionObjects;
        }
        

        public int GetNextObjectId(int typeId)
        {
            // Ids come from the generator of the common model registry, per type id.
            return TicketsModelRegistry.CommonModelRegistry.ObjectIdGenerator.GetNextObjectId(typeId);
        }

        /// <summary>
        /// The API id is mapped outside the try block, so mapping errors reach the caller. After
        /// mapping, the properties registry is searched first, and the event-log registry is
        /// searched only when that returns null. Any exception from either lookup is discarded and
        /// yields null, the same result as an id that is not found.
        /// </summary>
        public IModelObject GetModelObject(ApiObjectIdentifier apiObjectIdentifier)
        {
            CoreObjectIdentifier coreObjectIdentifier = ObjectIdMapper.ToCoreIdentifier(apiObjectIdentifier);
            try
            {
                return PropertiesModelRegistry.GetObject(coreObjectIdentifier) ?? EventLogRecordsModelRegistry.GetObject(coreObjectIdentifier);
            }
            catch (Exception)
            {
            }

            return null;
        }
        
        public IConditionRegistry ConditionRegistry => _conditionRegistry ?? (_conditionRegistry = new ConditionRegistry(this));

        public IPropertyOwnerScopeRegistry PropertyOwnerScopeRegistry => _propertyOwnerScopeRegistry ?? (_propertyOwnerScopeRegistry = new PropertyOwnerScopeRegistry(this));
        
        public IOrmRegistry OrmRegistry => _ormRegistry ?? (_ormRegistry = new OrmRegistry());

        /// <summary>
        /// The source items are copied into a ModelCollection tied to SubscriptionsManager, which
        /// is null when ObjectSpace is null. The Factory then wraps that collection as a member of
        /// owner.
        /// </summary>
        public ICollectionWrappingMember<TResult> CreateCollectionWrappingMember<TWrapper, TResult>(IEnumerable<TWrapper> collection, object owner, string name = null) where TResult : class, IApiObject
        {
            ModelCollection<TWrapper> modelCollection = new ModelCollection<TWrapper>(SubscriptionsManager);
            modelCollection.Assign(collection);
                        
            return Factory.CreateCollectionMember<TWrapper, TResult>(modelCollection, owner, name);
        }

        public ISimilarNameRegistry SimilarNameRegistry => _similarNameRegistry ?? (_similarNameRegistry = new SimilarNameRegistry(this));
        
        public ISearchEngineRegistry SearchEngineRegistry => _searchEngineRegistry ?? (_searchEngineRegistry = new SearchEngineRegistry(this));

        /// <summary>
        /// Chooses the wrapper-level interface whose scope items are fetched, then wraps each item
        /// through Factory; simplify is not read.
        /// </summary>
        public IEnumerable<IPropertyOwnerScopeItem> GetPropertyOwnerScopeItems<T>(IPropertyOwnerScope propertyOwnerScope, bool simplify = false) where T : class, IPropertyOwner
        {
            IEnumerable<Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem> scopeItems = null;
            // Since T must implement IPropertyOwner, this test holds only when T is IPropertyOwner
            // itself.
            if (typeof(T).IsAssignableFrom(typeof(IPropertyOwner)))
            {
                scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner>(false);
            }
            else
            {
                // These tests hold when T is the listed interface or one it derives from; they are
                // not chained with else, so when several hold, the last one that holds sets
                // scopeItems.
                if (typeof(T).IsAssignableFrom(typeof(IElementFactoryTableRow)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactoryTableRow>(false);
                }

                if (typeof(T).IsAssignableFrom(typeof(IFile)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Documents.IFile>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IFilesOwner)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Documents.IFilesOwner>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IDocument)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Documents.IDocument>(false);
                }

                if (typeof(T).IsAssignableFrom(typeof(ITicket)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Tickets.Extensions.Model.ITicket>(false);
                }

                if (typeof(T).IsAssignableFrom(typeof(IGroup)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.StandardReferences.IGroup>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IGroupPropertyOwner)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner>(false);
                }

                if (typeof(T).IsAssignableFrom(typeof(IDocument)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Documents.IDocument>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IElement)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.StandardReferences.IElement>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(ILinkInstance)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Links.ILinkInstance>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IMultiCatalogedItem)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(ITablePropertyRow)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyRow>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IViewpoint)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.Viewpoints.IViewpoint>(false);
                }
                if (typeof(T).IsAssignableFrom(typeof(IViewpointFactoryTableRow)))
                {
                    scopeItems = propertyOwnerScope.WrapperPropertyOwnerScope.GetPropertyOwnerScopeItems<Wrapper.Properties.Extensions.Model.ElementFactories.IViewpointFactoryTableRow>(false);
                }
                // No test matched, so T is not a supported owner type; the exception carries no
                // parameter name.
                if (scopeItems == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
            
            // The selection is lazy: Factory.Create runs only as the result is enumerated, and
            // Cast fails at that time if a created object is not an IPropertyOwnerScopeItem.
            return scopeItems.Select(item =>
            {
                return Factory.Create(item);
            }).Cast<IPropertyOwnerScopeItem>();
        }


        /// <summary>
        /// Built once on first read and kept in this fixed order, each strategy holding this
        /// registry.
        /// </summary>
        public IEnumerable<ILocateStrategy> LocationStrategies => _locationStrategies ?? (_locationStrategies = new List<ILocateStrategy>
        {
            new PolynomLocateStrategy(this),
            new OldUnireferenceLocateStrategy(this),
            new OldMaterialLocateStrategy(this),
            new OldPartLibLocateStrategy(this),
            new BoSimpleLocateStrategy(this),
            new ComponentConstructorLocateStrategy(this),
            new ExtraLocateStrategy(this),
        });

        public void CheckAdminAndImportAllowed()
        {
            // Fails whenever the client mode does not allow admin and import work; otherwise
            // returns without effect.
            if (ClientModeControl.IsAdminAndImportAllowed==false)
                throw new AdminAndImportClientTypeRequiredException();
        }

        /// <summary>
        /// Null until SetTransactionManager is called.
        /// </summary>
        public TransactionManager TransactionManager { get; private set; }
        
        /// <summary>
        /// Null-conditional, so this and SubscriptionsManager are null rather than throwing when
        /// ObjectSpace is null.
        /// </summary>
        public ICoreObjectManager CoreObjectManager => ObjectSpace?.CoreObjectManager;
        
        public ISubscriptionsManager SubscriptionsManager => ObjectSpace?.SubscriptionsManager;

        public IObjectIdMapper ObjectIdMapper { get; }
        public IOperationManager OperationManager { get; }
        public IClientModeControl ClientModeControl { get; }
        public IAsyncOperationRegistry AsyncOperationRegistry => _asyncOperationRegistry ?? (_asyncOperationRegistry = new AsyncOperationRegistry(this));
        public ITreeRegistry TreeRegistry => _treeRegistry ?? (_treeRegistry = new TreeRegistry(this));

        public ITicketsModelRegistry TicketsModelRegistry { get; }
        public IEventLogRecordsModelRegistry EventLogRecordsModelRegistry { get; }
        public IEventLogRecordsModelRegistry EventLogRecordsModelRegistryLogWriter { get; }
        public IObjectSpace ObjectSpace { get; }

        /// <summary>
        /// Replaces any earlier manager; nothing else in this class assigns TransactionManager.
        /// </summary>
        public  void SetTransactionManager(TransactionManager transactionManager)
        {
            TransactionManager = transactionManager;
        }
    }
}
