/*
 * Adapts a storage-level object to the FullMdm API, reading some values from the wrapped storage
 * itself, some from the registry's storage options and connection details from the object space.
 * The constructor keeps the wrapped storage, subscribes to it at maximum priority and builds the
 * identifier from the storage's ObjectId. The ComponentLibrary and
 * ElementFactoryConnectionSettings setters do not assign directly; they pass a write delegate with
 * the old and new values to the storage event logger. Property events from the wrapped storage are
 * then translated into change notifications under this class's own property names.
 */
using Welletec.Polynom.Common;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using System;
using System.Linq;
using ManagedRef = Welletec.Polynom.Common.ManagedRef;
using IStorage = Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage;
using IDataPatch = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDataPatch;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;





namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions( GenerationOptions.ShouldBeGenerated )]
    internal class Storage : ApiObject, Interfaces.IStorage
    {
        public Storage( IStorage wrapperStorage, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper )
            : base( subscriptionsManager, objectIdMapper, registry )
        {
            // Must be assigned before subscribing, since the subscription and the identifier both
            // read WrapperStorage.
            WrapperStorage = wrapperStorage;

            MainPropertySubscriber.SubscribeTo( WrapperStorage, new SubscriptionInfo( SubscriptionPriority.Max ), SubscriptionMode.Default );

            // The parse turns the member's own name back into ObjectType.Storage; the identifier
            // pairs that type with the wrapped storage's ObjectId.
            if ( Enum.TryParse( nameof( ObjectType.Storage ), out ObjectType objectType ) )
                Identifier = new ApiObjectIdentifier( objectType, WrapperStorage.ObjectId );
        }


        /// <summary>
        /// The wrapped storage's StorageType is converted to the API enum on every read.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperStorage.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperStorage.WriteAccess;


        #region Parameters

        [GenerationOptions( GenerationOptions.UseServerRealization )]
        public string ComponentLibrary
        {
            // The API name ComponentLibrary maps onto the ProductModelLibrary option.
            get => Registry.StorageModelRegistry.StorageOptions.ProductModelLibrary;
            set
            {
                // The current value comes from the getter, so the comparison uses what the options
                // hold now.
                string currentValue = ComponentLibrary;
                string newValue = value;

                // Equal values end here with nothing logged. For example, "A" set to "A" does
                // nothing, while "A" set to "B" calls LogBkChanged with "A", "B" and the delegate.
                if ( currentValue != newValue )
                {
                    // The write is handed over as a delegate applied to the options object rather
                    // than performed in this setter.
                    var writeOperation = new Action<IStorage, string>( ( options, newValue ) =>
                     options.ProductModelLibrary = newValue );

                    Registry.EventLoggersSource.StorageLogger.LogBkChanged( writeOperation, Registry.StorageModelRegistry.StorageOptions, currentValue, newValue );
                }
            }
        }


        public string ElementFactoryConnectionSettings
        {
            get => Registry.StorageModelRegistry.StorageOptions.ElementFactoryConnectionSettings;
            set
            {
                string currentValue = ElementFactoryConnectionSettings;
                string newValue = value;

                if ( currentValue != newValue )
                {
                    var writeOperation = new Action<IStorage, string>( ( options, newValue ) =>
                     options.ElementFactoryConnectionSettings = newValue );

                    Registry.EventLoggersSource.StorageLogger.LogBkChanged( writeOperation, Registry.StorageModelRegistry.StorageOptions, currentValue, newValue );
                }
            }
        }


        public bool RecalculateDoubleAfterMeasureUnitChanged
        {
            get => Registry.StorageModelRegistry.StorageOptions.DoRecalculateDoubleAfterMeasureUnitChanged;
            // Unlike the string options, this value is written straight to the options with no
            // equality check and no logger call.
            set => Registry.StorageModelRegistry.StorageOptions.DoRecalculateDoubleAfterMeasureUnitChanged = value;
        }


        /// <summary>
        /// Server, Port, Database and DbmsType all read from the object space's StorageInfo, not
        /// from the wrapped storage.
        /// </summary>
        public string Server => Registry.ObjectSpace.StorageInfo.DataSource;

        public int Port => Registry.ObjectSpace.StorageInfo.Port;

        public string Database => Registry.ObjectSpace.StorageInfo.InitialCatalog;

        public string DbmsType => Registry.ObjectSpace.StorageInfo.ProviderType;


        /// <summary>
        /// Each read calls the factory again around the registry's table.
        /// </summary>
        public ISimilarCharactersTable SimilarCharactersTable => Registry.Factory.CreateSimilarCharactersTable( Registry.StorageModelRegistry.SimilarCharactersTable );

        public CanDoEnum AllowDuplicateNames
        {
            // The stored duplicate flag for classification items is converted to and from
            // CanDoEnum by extension methods.
            get => Registry.StorageModelRegistry.StorageOptions.CanCreateClassificationItemDuplicate.ToCanDoEnum();
            set => Registry.StorageModelRegistry.StorageOptions.CanCreateClassificationItemDuplicate = value.FromCanDoEnum();
        }

        public CanDoEnum AllowPropertyDefinitionDuplicateNames
        {
            get => Registry.StorageModelRegistry.StorageOptions.CanCreatePropertyDefinitionDuplicate.ToCanDoEnum();
            set => Registry.StorageModelRegistry.StorageOptions.CanCreatePropertyDefinitionDuplicate = value.FromCanDoEnum();
        }


        public bool IsPropertyDefinitionWithNameExists( string name )
            => Registry.PropertiesModelRegistry.IsPropertyDefinitionWithNameExists( name );


        public IDataPatch CreateDataPatch( string name, string description, Guid? id = default )
        {
            // When HasId accepts the optional id, the patch is created with it; otherwise the
            // registry's parameterless overload is used.
            var wrapperDataPatch = id.HasId() ? Registry.StorageModelRegistry.CreateDataPatch( id.Value ) : Registry.StorageModelRegistry.CreateDataPatch();
            // Name and description are set on the registry's patch before it is wrapped for the
            // API.
            wrapperDataPatch.Name = name;
            wrapperDataPatch.Description = description;

            return Registry.Factory.CreateDataPatch( wrapperDataPatch );
        }


        /// <summary>
        /// Returns the operation object from the registry; this method itself does not wait for the
        /// recalculation.
        /// </summary>
        public IAsyncOperation RecalculateAllRightsAsync()
            => Registry.AsyncOperationRegistry.CreateRecalculateAllRightsAsyncOperation();

        #endregion


        #region Attribites

        [MetaMemberType( MemberTypes.Attribute )]
        public string Version => WrapperStorage.Version;

        [MetaMemberType( MemberTypes.Attribute )]
        public DateTime DateOfCreation => WrapperStorage.DateOfCreation;

        [MetaMemberType( MemberTypes.Attribute )]
        public CanDoEnum DoAutoCreatePart
        {
            get => WrapperStorage.DoAutoCreatePart.ToCanDoEnum();
            set => WrapperStorage.DoAutoCreatePart = value.FromCanDoEnum();
        }


        #endregion


        #region Compositions

        /// <summary>
        /// Passed by ref so EnsureCollectionMember can store the collection member here and hand
        /// the same one back on later reads.
        /// </summary>
        private ManagedRef.SoftReference<ICollectionWrappingMember<IDataPatch>> _allDataPatchesMember;
        public IModelCollection<IDataPatch> AllDataPatches => Registry.Factory.EnsureCollectionMember( ref _allDataPatchesMember, WrapperStorage.AllDataPatches, this, nameof( AllDataPatches ) ).Collection;

        #endregion


        public Guid Id => WrapperStorage.Id;


        public IStorage WrapperStorage { get; }


        protected override void OnEventProcessingOverride( IPublisher publisher, Event @event )
        {
            base.OnEventProcessingOverride( publisher, @event );

            // Events that are not PropertyEvent give a null name and fall through the check below.
            var propertyName = ( @event as PropertyEvent )?.PropertyName;

            if ( !string.IsNullOrEmpty( propertyName ) )
            {
                // Each wrapped-storage property name is raised under its API name, e.g.
                // ProductModelLibrary becomes ComponentLibrary.
                if ( propertyName.Equals( nameof( IStorage.ProductModelLibrary ) ) )
                    OnPropertyChanged( nameof( ComponentLibrary ) );

                if ( propertyName.Equals( nameof( IStorage.ElementFactoryConnectionSettings ) ) )
                    OnPropertyChanged( nameof( ElementFactoryConnectionSettings ) );

                if ( propertyName.Equals( nameof( IStorage.CanCreateClassificationItemDuplicate ) ) )
                    OnPropertyChanged( nameof( AllowDuplicateNames ) );

                if ( propertyName.Equals( nameof( IStorage.CanCreatePropertyDefinitionDuplicate ) ) )
                    OnPropertyChanged( nameof( AllowPropertyDefinitionDuplicateNames ) );

                if ( propertyName.Equals( nameof( IStorage.DoRecalculateDoubleAfterMeasureUnitChanged ) ) )
                    OnPropertyChanged( nameof( RecalculateDoubleAfterMeasureUnitChanged ) );
            }
        }


        public override bool WrapperIsAlive()
            => WrapperStorage?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base work runs first; the wrapped storage is then signed only if it also
            // implements IModelObject.
            base.WrapperSignAllDerived();

            ( WrapperStorage as IModelObject )?.SignAllDerived();
        }
    }
}
