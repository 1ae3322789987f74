/*
 * Adapts a table column definition from the properties model into a FullMdm API object. The
 * constructor keeps the wrapped definition, subscribes to its changes and sets an identifier from
 * its object id. Storage type, Id, liveness and derived signing come from casting the wrapped
 * definition to other model interfaces. Width and MeasureUnit write through to it.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TableColumnDefinition : ApiObject, ITableColumnDefinition
    {
        public TableColumnDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition wrapperTableColumnDefinition,
            IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperTableColumnDefinition = wrapperTableColumnDefinition;
            MainPropertySubscriber.SubscribeTo(WrapperTableColumnDefinition);
            if (Enum.TryParse(nameof(FullMdm.Enums.ObjectType.TableColumnDefinition), out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperTableColumnDefinition).ObjectId);
            }
        }

        /// <summary>
        /// A direct cast, so a wrapped definition that does not implement IStoreable throws
        /// InvalidCastException here.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperTableColumnDefinition).StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperTableColumnDefinition.WriteAccess;

        public Guid Id => ((Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId)WrapperTableColumnDefinition).Id;

        [MetaMemberType(MemberTypes.Role)]
        public IPropertyQualifier PropertyQualifier =>
            Registry.Factory.Create(WrapperTableColumnDefinition.PropertyQualifier) as IPropertyQualifier;

        [MetaMemberType(MemberTypes.Role)]
        public IMeasureUnit MeasureUnit
        {
            get => Registry.Factory.Create(WrapperTableColumnDefinition.MeasureUnit) as IMeasureUnit;
            // A null unit clears the wrapped unit; otherwise the unit's underlying wrapper object
            // is stored.
            set => WrapperTableColumnDefinition.MeasureUnit = value is null ? null : value.WrapperMeasureUnit;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public int Width
        {
            get => WrapperTableColumnDefinition.Width;
            set => WrapperTableColumnDefinition.Width = value;
        }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableColumnDefinition WrapperTableColumnDefinition { get; }

        /// <summary>
        /// A definition that does not implement IAbleToDie counts as not alive.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperTableColumnDefinition as IAbleToDie)?.IsAlive ?? false;

        /// <summary>
        /// Base signing runs first; the wrapped definition is signed only if it is an IModelObject,
        /// and is silently skipped otherwise.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            (WrapperTableColumnDefinition as IModelObject)?.SignAllDerived();
        }
    }
}
