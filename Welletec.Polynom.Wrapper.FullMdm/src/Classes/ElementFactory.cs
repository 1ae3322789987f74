/*
 * Wraps a lower-level element factory object and exposes it as an API object. Members read
 * through, write to or call the wrapped object held in WrapperElementFactory. Creating and
 * deleting go through event loggers taken from the registry. Created wrapped objects are then
 * turned into API objects by Registry.Factory. The three collection properties keep their
 * collection members in soft-reference fields, so repeated reads can reuse them.
 */
using System;

using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Storage;

using ApiObject = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObject;
using IApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Фабричное изделие
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ElementFactory : ApiObject,
        IElementFactory,
        IDeleteableApiObject,
        ICodeableApiObject,
        IAbsoluteCodeableApiObject
    {
        /// <summary>
        /// Each field is passed by ref to EnsureCollectionMember in its matching collection
        /// property, so that call can store here the member it returns.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IElementFactoryTable>> _elementFactoryTablesMember;
        private SoftReference<ICollectionWrappingMember<IContractPropertySource>> _locationContractPropertySourcesMember;
        private SoftReference<ICollectionWrappingMember<IViewpointTableDefinition>> _templateViewpointTableDefinitionsMember;


        public ElementFactory(
            Properties.Extensions.Model.ElementFactories.IElementFactory wrapperElementFactory,
                 IFullMdmRegistry registry,
                    ISubscriptionsManager subscriptionsManager,
                          IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read
            // WrapperElementFactory.
            WrapperElementFactory = wrapperElementFactory;
            // Subscribes this object to the wrapped factory once, at ContractProperty priority.
            MainPropertySubscriber.SubscribeTo(WrapperElementFactory, 
                   new SubscriptionInfo(SubscriptionPriority.ContractProperty),
                                                     SubscriptionMode.Single);
            // Identifier is set only when the enum name parses, and is built from that type plus
            // the wrapped object's ObjectId. If parsing failed, Identifier would keep whatever the
            // base class gives it.
            if (Enum.TryParse<ObjectType>(nameof(Wrapper.FullMdm.Enums.ObjectType.ElementFactory), out var type))
            {
                Identifier = new ApiObjectIdentifier(type, WrapperElementFactory.ObjectId);
            }
        }


        #region implementation of ApiObject

        public override ObjectStorageType WrapperStorageType => WrapperElementFactory.StorageType.ToObjectStorageType();
        public override bool WrapperWriteAccess => WrapperElementFactory.WriteAccess;

        #endregion


        #region implementation of WrapperApiObject

        public override bool WrapperIsAlive()
        {
            // A null wrapped object counts as not alive, since default for bool is false.
            return WrapperElementFactory?.IsAlive ?? default;
        }
        public override void WrapperSignAllDerived()
        {
            // The base class signs its derived data first, then the wrapped object signs its own;
            // a null wrapped object is skipped.
            base.WrapperSignAllDerived();
            WrapperElementFactory?.SignAllDerived();
        }
        #endregion


        #region implementation of IElementFactory


        #region methods

        public IElementFactoryTable CreateElementFactoryTable(string nameTable)
        {
            // The wrapped factory creates the table inside LogCreating, with the wrapped factory
            // passed as the logging context. The returned wrapped table is then named.
            var elementFactoryTable = Registry.EventLoggersSource.ElementFactoryTableLogger.LogCreating(
                                                        () => WrapperElementFactory.CreateElementFactoryTable(),
                                                                                                WrapperElementFactory);
            // Name is written only when it differs. For example, a new table already called "T1"
            // with nameTable "T1" gets no write, while nameTable "T2" renames it.
            if (elementFactoryTable.Name != nameTable)
            {
                elementFactoryTable.Name = nameTable;
            }
            // Converts the named wrapped table into its API object through the registry factory.
            return Registry.Factory.CreateElementFactoryTable(elementFactoryTable);
        }

        /// <summary>
        /// Удалить.
        /// </summary>
        public void Delete()
        {
            // Deletion of the wrapped factory runs inside LogDeleting, so the logger sees the
            // wrapped factory as the object being deleted.
            Registry.EventLoggersSource.ElementFactoryLogger.LogDeleting(
                            () => WrapperElementFactory.Delete(),
                                      WrapperElementFactory);
        }

        public IViewpointTableDefinition CreateTemplateViewpointTableDefinition(Guid? id = null)
        {
            // The optional id is passed through unchanged; when it is null, the wrapped method
            // decides the identifier.
            var viewpointTableDefinition = Registry.EventLoggersSource.ViewpointTableDefinitionLogger.LogCreating(
                                                        () => WrapperElementFactory.CreateTemplateViewpointTableDefinition(id),
                                                                                                      WrapperElementFactory);
            // The cast uses as, so the result is null if the created object is not an
            // IViewpointTableDefinition.
            return Registry.Factory.Create(viewpointTableDefinition) as IViewpointTableDefinition;
        }


        #endregion


        #region properties


        /// <summary>
        /// Built on each read from the wrapped group; it is null if the created object is not an
        /// IGroup.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IGroup Group => Registry.Factory.Create(WrapperElementFactory.Group) as IGroup;

        /// <summary>
        /// Each collection property hands the wrapped collection, this owner and its own name to
        /// EnsureCollectionMember, then returns that member's Collection.
        /// </summary>
        public IModelCollection<IElementFactoryTable> ElementFactoryTables =>
              Registry.Factory.EnsureCollectionMember(ref _elementFactoryTablesMember,
                            WrapperElementFactory.ElementFactoryTables,
                                      this, nameof(ElementFactoryTables)).Collection;

        public IModelCollection<IViewpointTableDefinition> TemplateViewpointTableDefinitions =>
              Registry.Factory.EnsureCollectionMember(ref _templateViewpointTableDefinitionsMember,
                            WrapperElementFactory.TemplateViewpointTableDefinitions,
                                      this, nameof(TemplateViewpointTableDefinitions)).Collection;
        public IModelCollection<IContractPropertySource> LocationContractPropertySources =>
              Registry.Factory.EnsureCollectionMember(ref _locationContractPropertySourcesMember,
                            WrapperElementFactory.LocationContractPropertySources,
                                      this, nameof(LocationContractPropertySources)).Collection;
        /// <summary>
        /// Read-only here, unlike Code, which also writes straight through to the wrapped object.
        /// </summary>
        [MetaMemberType(MemberTypes.Data)]
        public string AbsoluteCode => WrapperElementFactory.AbsoluteCode;

        [MetaMemberType(MemberTypes.Data)]
        public string Code
        {
            get => WrapperElementFactory.Code;
            set => WrapperElementFactory.Code = value;
        }
        #endregion

        #endregion


        #region wrapper members

        public Properties.Extensions.Model.ElementFactories.IElementFactory WrapperElementFactory { get; }
        /// <summary>
        /// The same wrapped factory is exposed under three interfaces, matching the deleteable,
        /// codeable and absolute-codeable API interfaces this class implements.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => WrapperElementFactory;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperElementFactory;
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactory;
        #endregion

        #region methods

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddLocationContractPropertySource(IContractPropertySource cps)
        {
            // The wrapped contract property source is passed on; a null cps becomes a null
            // argument instead of being rejected here.
            WrapperElementFactory.AddLocationContractPropertySource
                                               (cps?.WrapperContractPropertySource);

        }


        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void RemoveLocationContractPropertySource(IContractPropertySource cps)
        {
            // Mirrors AddLocationContractPropertySource: the wrapped source of cps, or null, goes
            // to the wrapped factory's remove call.
            WrapperElementFactory.RemoveLocationContractPropertySource
                                              (cps?.WrapperContractPropertySource);

        }

        #endregion
    }
}
