/*
 * Wraps a lower-level element factory object behind the IElementFactory API, passing reads, writes
 * and operations through to the wrapped object. The constructor subscribes to the wrapped object's
 * property changes and builds an identifier from the object type. Table, template definition and
 * deletion operations run inside the registry's event loggers, and each created wrapped object is
 * wrapped again by the registry's factory. The three collection properties build their wrapping
 * members lazily on first access and reuse them afterwards.
 */
using System;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ElementFactory : ApiObject, IElementFactory
    {
        /// <summary>
        /// Null until ElementFactoryTables is first read; the other two member fields follow the
        /// same lazy pattern.
        /// </summary>
        private ICollectionWrappingMember<IElementFactoryTable> _elementFactoryTablesMember;
        private ICollectionWrappingMember<IContractPropertySource> _locationContractPropertySourcesMember;
        private ICollectionWrappingMember<IViewpointTableDefinition> _templateViewpointTableDefinitionsMember;

        public ElementFactory(
            Properties.Extensions.Model.ElementFactories.IElementFactory wrapperElementFactory,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read this
            // property.
            WrapperElementFactory = wrapperElementFactory;

            MainPropertySubscriber.SubscribeTo(WrapperElementFactory);
            // The identifier is set only when the class name parses as an ObjectType member;
            // otherwise it is left as the base class has it.
            if (Enum.TryParse(nameof(ElementFactory), out ObjectType type))
                Identifier = new ApiObjectIdentifier(type, WrapperElementFactory.ObjectId);
        }

        public override ObjectStorageType WrapperStorageType => WrapperElementFactory.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperElementFactory.WriteAccess;

        public IElementFactoryTable CreateElementFactoryTable(string nameTable)
        {
            // The wrapped table is created inside the logger call, with this factory's wrapped
            // object passed as the context.
            var wrapperElementFactoryTable = Registry.EventLoggersSource.ElementFactoryTableLogger.LogCreating(() =>
                WrapperElementFactory.CreateElementFactoryTable(),
                WrapperElementFactory);
            // The name is written only when it differs, so a matching default name causes no extra
            // property write.
            if (wrapperElementFactoryTable.Name != nameTable)
                wrapperElementFactoryTable.Name = nameTable;
            // The new wrapped table is turned into an API object by the registry's factory before
            // being returned.
            return Registry.Factory.CreateElementFactoryTable(wrapperElementFactoryTable);
        }

        public void Delete()
        {
            // The wrapped Delete method is passed as a delegate so that the logger runs the
            // deletion itself.
            Registry.EventLoggersSource.ElementFactoryLogger.LogDeleting(WrapperElementFactory.Delete, WrapperElementFactory);
        }

        public IViewpointTableDefinition CreateTemplateViewpointTableDefinition(Guid? id = null)
        {
            var wrapperViewpointTableDefinition = Registry.EventLoggersSource.ViewpointTableDefinitionLogger.LogCreating(() =>
                WrapperElementFactory.CreateTemplateViewpointTableDefinition(id: id),
                WrapperElementFactory);
            // The as cast yields null if the registry's factory returns an object that is not an
            // IViewpointTableDefinition.
            return Registry.Factory.Create(wrapperViewpointTableDefinition) as IViewpointTableDefinition;
        }

        [MetaMemberType(MemberTypes.Role)]
        public IGroup Group => Registry.Factory.Create(WrapperElementFactory.Group) as IGroup;

        /// <summary>
        /// The ??= builds the wrapping member only once, so later reads return the collection of
        /// that same member.
        /// </summary>
        public IModelCollection<IElementFactoryTable> ElementFactoryTables => (_elementFactoryTablesMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.ElementFactories.IElementFactoryTable, IElementFactoryTable>(WrapperElementFactory.ElementFactoryTables, this, nameof(ElementFactoryTables))).Collection;

        public IModelCollection<IViewpointTableDefinition> TemplateViewpointTableDefinitions => (_templateViewpointTableDefinitionsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.ElementFactories.IViewpointTableDefinition, IViewpointTableDefinition>(WrapperElementFactory.TemplateViewpointTableDefinitions, this, nameof(TemplateViewpointTableDefinitions))).Collection;

        public IModelCollection<IContractPropertySource> LocationContractPropertySources => (_locationContractPropertySourcesMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.Contracts.IContractPropertySource, IContractPropertySource>(WrapperElementFactory.LocationContractPropertySources, this, nameof(LocationContractPropertySources))).Collection;

        public string AbsoluteCode => WrapperElementFactory.AbsoluteCode;

        public string Code { get => WrapperElementFactory.Code; set => WrapperElementFactory.Code = value; }

        public Properties.Extensions.Model.ElementFactories.IElementFactory WrapperElementFactory { get; }

        public IDeleteable WrapperDeleteableApiObject => WrapperElementFactory;

        public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperElementFactory;

        public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperElementFactory;

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddLocationContractPropertySource(IContractPropertySource cps)
        {
            // A null argument passes null through to the wrapped factory, whose handling decides
            // the result.
            WrapperElementFactory.AddLocationContractPropertySource(cps?.WrapperContractPropertySource);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void RemoveLocationContractPropertySource(IContractPropertySource cps)
        {
            WrapperElementFactory.RemoveLocationContractPropertySource(cps?.WrapperContractPropertySource);
        }

        #region Служебные методы и свойства

        public override bool WrapperIsAlive()
        {
            // Returns false both when the wrapped object is null and when it reports that it is
            // not alive.
            return WrapperElementFactory?.IsAlive == true;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class is signed first, and then the wrapped object, if one is present.
            base.WrapperSignAllDerived();
            WrapperElementFactory?.SignAllDerived();
        }

        #endregion
    }
}
