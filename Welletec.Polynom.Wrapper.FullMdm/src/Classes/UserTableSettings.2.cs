/*
 * Wraps a user's table settings on top of the TableSettings base, which receives the same wrapped
 * object. This class also keeps that object under the narrower IUserTableSettings type, subscribes
 * to it, and sets its own identifier. WrapperTableSettings returns the same object typed as the
 * base settings interface.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class UserTableSettings : TableSettings, IUserTableSettings
    {
        public UserTableSettings(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings wrapperUserTableSettings, Registries.IFullMdmRegistry registry, Common.Subscriptions.ISubscriptionsManager subscriptionsManager,
            Helpers.IObjectIdMapper objectIdMapper)
            : base(wrapperUserTableSettings, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned after the base constructor has run, and used by the subscription and
            // identifier below.
            WrapperUserTableSettings = wrapperUserTableSettings;
            MainPropertySubscriber.SubscribeTo(WrapperUserTableSettings);

            // Runs after base construction, so when "UserTableSettings" parses, this identifier
            // replaces any set earlier.
            if (Enum.TryParse("UserTableSettings", out Enums.ObjectType objectTypeObject))
            {
                Identifier = new ApiObjectIdentifier(objectTypeObject, WrapperUserTableSettings.ObjectId);
            }
        }

        public override Enums.ObjectStorageType WrapperStorageType => Helpers.EnumConverter.ToObjectStorageType(WrapperUserTableSettings.StorageType);

        public override bool WrapperWriteAccess => WrapperUserTableSettings.WriteAccess;

        /// <summary>
        /// Rebuilt through the factory on each read, and null when the result is not an
        /// IStructureItemWithTableSettings.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IStructureItemWithTableSettings StructureItem => Registry.Factory.Create(WrapperUserTableSettings.StructureItem) as IStructureItemWithTableSettings;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.IUserTableSettings WrapperUserTableSettings { get; }

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table.ITableSettingsBase WrapperTableSettings => WrapperUserTableSettings;

        /// <summary>
        /// Reports false rather than throwing when no wrapped object is held.
        /// </summary>
        public override bool WrapperIsAlive()
        {
            return WrapperUserTableSettings?.IsAlive ?? false;
        }

        /// <summary>
        /// Base marking first, then the wrapped settings; the second call is skipped when the
        /// wrapped object is null.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperUserTableSettings?.SignAllDerived();
        }
    }
}
