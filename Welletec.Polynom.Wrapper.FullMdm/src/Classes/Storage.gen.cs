/*
 * Wraps a storage model object (WrapperStorage) as an API object that exposes storage options,
 * connection details, data patches and a few attributes of the wrapped storage. Most options are
 * read and written through Registry.StorageModelRegistry.StorageOptions rather than the wrapped
 * object. Two of those setters hand the change to the storage event logger instead of assigning it
 * here. The constructor subscribes to the wrapped storage so that its property events reach
 * OnEventProcessingOverride, which maps option names to this class's property names and raises
 * change notifications. The data patch collection member is built on first access and then reused.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using IStorage = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStorage;
using IDataPatch = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDataPatch;
using ISimilarCharactersTable = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimilarCharactersTable;
using IAsyncOperation = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAsyncOperation;
namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Storage : ApiObject, IStorage
    {
        /// <summary>
        /// Null until AllDataPatches is first read, then holds the same member for every later
        /// read.
        /// </summary>
        private ICollectionWrappingMember<IDataPatch> _allDataPatchesMember;
        
        #region Constructors

        public Storage(Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage wrapperStorage, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper) : base(subscriptionsManager,objectIdMapper, registry)
        {
            WrapperStorage = wrapperStorage;
            // Without this subscription, property events from the wrapped storage would not reach
            // OnEventProcessingOverride, and option changes would raise no notifications.
            MainPropertySubscriber.SubscribeTo(WrapperStorage, new SubscriptionInfo(SubscriptionPriority.Normal));

            // Identifier is set only if ObjectType has a member named "Storage"; otherwise it
            // stays as the base constructor left it.
            if ( System.Enum.TryParse<ObjectType>("Storage", out var type) )
            {
                Identifier = new ApiObjectIdentifier(type, WrapperStorage.ObjectId);
            }
        }

        #endregion

        #region But we need wrapped object

        public Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage WrapperStorage { get; }

        #endregion

        #region Own properties

        public override ObjectStorageType WrapperStorageType => WrapperStorage.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperStorage.WriteAccess;

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public string ComponentLibrary
        {
            get
            {
                return Registry.StorageModelRegistry.StorageOptions.ProductModelLibrary;
            }
            set
            {
                // Reading through the getter lets an unchanged value skip the logger call, so
                // setting the same string again does nothing. A different value is not assigned
                // here: the logger gets a lambda that sets ProductModelLibrary, the options
                // object, and the old and new values.
                var currentValue = ComponentLibrary;
                var newValue = value;
                if (currentValue != newValue)
                {
                    Registry.EventLoggersSource.StorageLogger.LogBkChanged((f_mood, f_value) => f_mood.ProductModelLibrary = f_value,
                     Registry.StorageModelRegistry.StorageOptions, currentValue, newValue);
                }
            }
        }

        public string ElementFactoryConnectionSettings
        {
            get
            {
                return Registry.StorageModelRegistry.StorageOptions.ElementFactoryConnectionSettings;
            }
            set
            {
                // Same pattern as ComponentLibrary: an equal value is ignored, and a different one
                // is passed to LogBkChanged with a lambda that sets
                // ElementFactoryConnectionSettings.
                var currentValue = ElementFactoryConnectionSettings;
                var newValue = value;
                if (currentValue != newValue)
                {
                    Registry.EventLoggersSource.StorageLogger.LogBkChanged((f_mood, f_value) => f_mood.ElementFactoryConnectionSettings = f_value,
                     Registry.StorageModelRegistry.StorageOptions, currentValue, newValue);
                }

            }
        }

        public bool RecalculateDoubleAfterMeasureUnitChanged
        {
            get
            {
                return Registry.StorageModelRegistry.StorageOptions.DoRecalculateDoubleAfterMeasureUnitChanged;
            }
            set
            {
                // Assigned directly, with no equality check and no logger call, unlike the two
                // string options above.
                Registry.StorageModelRegistry.StorageOptions.DoRecalculateDoubleAfterMeasureUnitChanged = value;
            }
        }

        /// <summary>
        /// Server, Port, Database and DbmsType are read from ObjectSpace.StorageInfo on every call
        /// and are not stored in this object.
        /// </summary>
        public string Server => Registry.ObjectSpace.StorageInfo.DataSource;

        public int Port => Registry.ObjectSpace.StorageInfo.Port;

        public string Database => Registry.ObjectSpace.StorageInfo.InitialCatalog;

        public string DbmsType => Registry.ObjectSpace.StorageInfo.ProviderType;

        /// <summary>
        /// A new wrapper is created by the factory on every read, so two reads can return different
        /// instances.
        /// </summary>
        public ISimilarCharactersTable SimilarCharactersTable => Registry.Factory.CreateSimilarCharactersTable(Registry.StorageModelRegistry.SimilarCharactersTable);

        public CanDoEnum AllowDuplicateNames
        {
            get
            {
                // The stored option is converted to CanDoEnum on read, and FromCanDoEnum converts
                // it back on write.
                return Registry.StorageModelRegistry.StorageOptions.CanCreateClassificationItemDuplicate.ToCanDoEnum();
            }
            set
            {
                Registry.StorageModelRegistry.StorageOptions.CanCreateClassificationItemDuplicate = value.FromCanDoEnum();
            }

        }

        public CanDoEnum AllowPropertyDefinitionDuplicateNames
        {
            get
            {
                return Registry.StorageModelRegistry.StorageOptions.CanCreatePropertyDefinitionDuplicate.ToCanDoEnum();
            }
            set
            {
                Registry.StorageModelRegistry.StorageOptions.CanCreatePropertyDefinitionDuplicate = value.FromCanDoEnum();
            }
        }

        public bool IsPropertyDefinitionWithNameExists(string name) => Registry.PropertiesModelRegistry.IsPropertyDefinitionWithNameExists(name);

        /// <summary>
        /// A null id (or one HasId rejects) uses the parameterless registry overload; otherwise
        /// id.Value is passed. Name and description are set on the model patch before the factory
        /// wraps it.
        /// </summary>
        public IDataPatch CreateDataPatch(string name, string description, Guid? id = null)
        {
            var patch = id.HasId() ? Registry.StorageModelRegistry.CreateDataPatch(id.Value) : Registry.StorageModelRegistry.CreateDataPatch();
            patch.Name = name;
            patch.Description = description;
            return Registry.Factory.CreateDataPatch(patch);
        }

        #endregion       

        #region Methods
        
        /// <summary>
        /// Returns the operation built by AsyncOperationRegistry without doing any other work in
        /// this method.
        /// </summary>
        public IAsyncOperation RecalculateAllRightsAsync()
        {
            return Registry.AsyncOperationRegistry.CreateRecalculateAllRightsAsyncOperation();
        }

        #endregion
        
        
        #region Attributes
        [MetaMemberType(MemberTypes.Attribute)]
        public string Version => WrapperStorage.Version;
        
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfCreation => WrapperStorage.DateOfCreation;
        
        /// <summary>
        /// Unlike the options above, this reads and writes the wrapped storage directly, converting
        /// to and from CanDoEnum.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public CanDoEnum DoAutoCreatePart {
            get
            {
                return WrapperStorage.DoAutoCreatePart.ToCanDoEnum();
            }
            set
            {
                WrapperStorage.DoAutoCreatePart = value.FromCanDoEnum();
            }
        }
        
        #endregion
        
        #region Nested structures
        
          
        /// <summary>
        /// The ??= builds the member once, with this object as owner and "AllDataPatches" as its
        /// name; later reads return the cached member's Collection.
        /// </summary>
        public IModelCollection<IDataPatch> AllDataPatches => (_allDataPatchesMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Storage.Extensions.Model.IDataPatch, IDataPatch>(WrapperStorage.AllDataPatches, this, nameof(AllDataPatches))).Collection; 
        
        #endregion
        #region IAbleToHaveId implementaiton
        
        /// <summary>
        /// The wrapped storage is cast to IAbleToHaveId to reach its Id.
        /// </summary>
        public Guid Id => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperStorage).Id;
        
        #endregion
        
        #region Implementation        
        /// <summary>
        /// The base handler runs first. Events that are not PropertyEvents, or that have an empty
        /// name, give no notification. Names are compared case-sensitively, and each model option
        /// name maps to this class's name. For example, "ProductModelLibrary" raises a
        /// ComponentLibrary notification and "CanCreateClassificationItemDuplicate" raises an
        /// AllowDuplicateNames notification.
        /// </summary>
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            base.OnEventProcessingOverride(publisher, @event);
            var propertyEvent = @event as PropertyEvent;
            var propertyName = propertyEvent?.PropertyName;
            
            if (!string.IsNullOrEmpty(propertyName))
            {                
                if (propertyName.Equals("ProductModelLibrary"))
                    OnPropertyChanged(nameof(ComponentLibrary));
                if (propertyName.Equals("ElementFactoryConnectionSettings"))
                    OnPropertyChanged(nameof(ElementFactoryConnectionSettings));
                if (propertyName.Equals("CanCreateClassificationItemDuplicate"))
                    OnPropertyChanged(nameof(AllowDuplicateNames));
                if (propertyName.Equals("CanCreatePropertyDefinitionDuplicate"))
                    OnPropertyChanged(nameof(AllowPropertyDefinitionDuplicateNames));
                if (propertyName.Equals("DoRecalculateDoubleAfterMeasureUnitChanged"))
                    OnPropertyChanged(nameof(RecalculateDoubleAfterMeasureUnitChanged));
            }            
        }        
     
        /// <summary>
        /// A null wrapped storage counts as not alive.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperStorage?.IsAlive ?? false;

        /// <summary>
        /// The base marking runs before the wrapped storage's, and a null wrapped storage is
        /// skipped.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperStorage?.SignAllDerived();
        }
        #endregion
    }
}
