/*
 * Wraps a table-settings object tied to a structure item as the FullMdm IUserTableSettings API
 * object. It builds on TableSettings: the same wrapper is passed to the base constructor and also
 * kept here under its more specific type. Storage type, write access, liveness and derived-signing
 * are taken from this wrapper. WrapperTableSettings exposes the same instance under its base
 * wrapper type.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserTableSettings : TableSettings, IUserTableSettings
    {
        /// <summary>
        /// The base TableSettings constructor receives the same wrapper first, so the base setup
        /// runs before this class subscribes and sets its own identifier.
        /// </summary>
        public UserTableSettings(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapperUserTableSettings, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) : base(wrapperUserTableSettings, registry, subscriptionsManager, objectIdMapper)
        {
            // Kept as the specific wrapper type so this class can read StructureItem, StorageType
            // and WriteAccess without casting.
            this.WrapperUserTableSettings = wrapperUserTableSettings;
            // Subscribes again with this class's wrapper reference, after the base constructor has
            // finished its own setup.
            MainPropertySubscriber.SubscribeTo(this.WrapperUserTableSettings, new SubscriptionInfo(), SubscriptionMode.External);
            // Overwrites any identifier the base may have set, but only when "UserTableSettings"
            // parses as an ObjectType member.
            if (Enum.TryParse<ObjectType>("UserTableSettings", out var type))
                this.Identifier = new ApiObjectIdentifier(type, this.WrapperUserTableSettings.ObjectId);
        }

        /// <inheritdoc />
        public override ObjectStorageType WrapperStorageType => this.WrapperUserTableSettings.StorageType.ToObjectStorageType();

        /// <inheritdoc />
        public override bool WrapperWriteAccess => this.WrapperUserTableSettings.WriteAccess;

        /// <inheritdoc />
        [MetaMemberType(MemberTypes.Role)]
        public IStructureItemWithTableSettings StructureItem => this.Registry.Factory.Create(this.WrapperUserTableSettings.StructureItem) as IStructureItemWithTableSettings;

        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings WrapperUserTableSettings { get; }

        /// <inheritdoc />
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableSettingsBase WrapperTableSettings => this.WrapperUserTableSettings;

        /// <inheritdoc />
        public override bool WrapperIsAlive() => this.WrapperUserTableSettings?.IsAlive ?? false;

        /// <inheritdoc />
        public override void WrapperSignAllDerived()
        {
            // The base signing runs before the wrapper's own SignAllDerived; a null wrapper is
            // skipped.
            base.WrapperSignAllDerived();
            this.WrapperUserTableSettings?.SignAllDerived();
        }
    }
}
