/*
 * Wraps a restricted list from the properties model as an API object. Reads go straight to the
 * wrapped instance. Writes go through the restricted-list event logger, which receives a setter
 * delegate, the wrapped list, a property label and the old and new values. The constructor stores
 * the wrapped list, subscribes to it for instant change notification, and sets the identifier when
 * the type name parses as an ObjectType. The role-item and owner collections are created through
 * the registry factory on first access and then cached in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Statistic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists;
using IRestrictedListRoleItem = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedListRoleItem;
using IGroupPropertyOwner = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner;
using IRestrictedList = Welletec.Polynom.Wrapper.Properties.Extensions.Model.RestrictedLists.IRestrictedList;
using IAbleToHaveChangeableName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName;
using IAbleToHaveName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
using IAbleToHaveDescription = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription;
using ICodeableApiObject = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal sealed partial class RestrictedList : ApiObject, Interfaces.IRestrictedList
    {
        public RestrictedList(IRestrictedList wrapperRestrictedList, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Assigned first because the subscription and the identifier below both read
            // WrapperRestrictedList.
            WrapperRestrictedList = wrapperRestrictedList;

            MainPropertySubscriber.SubscribeTo(WrapperRestrictedList,
                new SubscriptionInfo(SubscriptionPriority.Regular), SubscriptionMode.Instant);

            // If "RestrictedList" is not an ObjectType member, TryParse returns false and
            // Identifier keeps whatever value the base class gave it.
            if (Enum.TryParse("RestrictedList", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, ((IIdentificable)WrapperRestrictedList).ObjectId);
        }

        /// <summary>
        /// The logger is looked up through the registry on every access, not stored in a field.
        /// </summary>
        private RestrictedListLogger RestrictedListLogger => Registry.EventLoggersSource.RestrictedListLogger;
        
        public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperRestrictedList).StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => ((IStoreable)WrapperRestrictedList).WriteAccess;

        public string Name
        {
            get => ((IAbleToHaveChangeableName)WrapperRestrictedList).Name;
            set
            {
                var oldValue = Name;

                // String != compares values, so setting "Pipes" over "Pipes" logs and writes
                // nothing, while null to "" counts as a change and is logged.
                if (oldValue != value)
                    RestrictedListLogger.LogPropertyEditing(
                        (restrictedList, _, newValue) => ((IAbleToHaveChangeableName)restrictedList).Name = newValue,
                        WrapperRestrictedList, StringResources.Name, oldValue, value);
            }
        }
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => ((IAbleToHaveDescription)WrapperRestrictedList).Description;
            set
            {
                var oldValue = Description;

                // This setter calls LogPropertyEditingWithoutValues, not LogPropertyEditing as
                // Name and Code do, yet it still passes both values; the property is marked as
                // RTF.
                if (oldValue != value)
                    RestrictedListLogger.LogPropertyEditingWithoutValues(
                        (restrictedList, _, newValue) => ((IAbleToHaveDescription)restrictedList).Description = newValue,
                        WrapperRestrictedList, StringResources.Description, oldValue, value);
            }
        }
        public string Code
        {
            get => ((ICodeableApiObject)WrapperRestrictedList).Code;
            set
            {
                var oldValue = Code;

                if (oldValue != value)
                    RestrictedListLogger.LogPropertyEditing(
                        (restrictedList, _, newValue) => ((ICodeableApiObject)restrictedList).Code = newValue,
                        WrapperRestrictedList, StringResources.Code, oldValue, value);
            }
        }
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsMandatory
        {
            get => WrapperRestrictedList.IsMandatory;
            set
            {
                var oldValue = IsMandatory;

                // The write happens only inside the logger's delegate, so an unchanged flag never
                // reaches the wrapped list.
                if (oldValue != value)
                    RestrictedListLogger.LogPropertyEditing((restrictedList, _, newValue) => restrictedList.IsMandatory = newValue,
                        WrapperRestrictedList,  StringResources.IsMandatory, oldValue, value);
            }
        }
        /// <summary>
        /// Rebuilt on every get, with archived and indirect entries included. Each raw item is
        /// turned into an API object by the factory and cast, so a factory result that is not an
        /// IStatisticItem throws InvalidCastException.
        /// </summary>
        public IReadOnlyList<Interfaces.IStatisticItem> Statistic => WrapperRestrictedList.GetStatistic(Registry.PropertiesModelRegistry, StatisticOptions.WithArchived | StatisticOptions.WithIndirect, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator).Select(item => (Interfaces.IStatisticItem)Registry.Factory.Create(item)).ToList();
        /// <summary>
        /// Deletion is handed to the logger as a delegate, so the logger controls when the wrapped
        /// Delete runs.
        /// </summary>
        public void Delete() =>
            RestrictedListLogger.LogDeleting(() => ((IDeleteable)WrapperRestrictedList).Delete(), WrapperRestrictedList);

        private ICollectionWrappingMember<IRestrictedListRole> _restrictedListRoleItemsMember;
        /// <summary>
        /// ??= creates the wrapping member only on the first call; later calls return the
        /// Collection of that same member.
        /// </summary>
        public IModelCollection<IRestrictedListRole> RestrictedListRoleItems => (_restrictedListRoleItemsMember ??= Registry.Factory.CreateCollectionMember<IRestrictedListRoleItem,IRestrictedListRole>(WrapperRestrictedList.RestrictedListRoleItems, this)).Collection;

        private ICollectionWrappingMember<Interfaces.IGroupPropertyOwner> _ownersMember;
        public IModelCollection<Interfaces.IGroupPropertyOwner> Owners => (_ownersMember ??= Registry.Factory.CreateCollectionMember<IGroupPropertyOwner,Interfaces.IGroupPropertyOwner>(WrapperRestrictedList.Owners, this)).Collection;

        public IRestrictedList WrapperRestrictedList { get; }
        public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => (IAbleToHaveChangeableName)WrapperRestrictedList;
        public IAbleToHaveName WrapperAbleToHaveName => (IAbleToHaveName)WrapperRestrictedList;
        public IAbleToHaveDescription WrapperAbleToHaveDescription => (IAbleToHaveDescription)WrapperRestrictedList;
        public ICodeableApiObject WrapperCodeableApiObject => (ICodeableApiObject)WrapperRestrictedList;
        public IDeleteable WrapperDeleteableApiObject => (IDeleteable)WrapperRestrictedList;


        /// <summary>
        /// A null owner is passed on as null rather than rejected here; the wrapped owner object is
        /// unwrapped from the API owner.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddOwner(Interfaces.IGroupPropertyOwner owner) => WrapperRestrictedList.AddOwner(owner?.WrapperGroupPropertyOwner);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void RemoveOwner(Interfaces.IGroupPropertyOwner owner) => WrapperRestrictedList.RemoveOwner(owner?.WrapperGroupPropertyOwner);
        

        /// <summary>
        /// Returns false when WrapperRestrictedList is null, because ?. then yields null.
        /// </summary>
        public override bool WrapperIsAlive() => ((IAbleToDie)WrapperRestrictedList)?.IsAlive ?? false;

        public override void WrapperSignAllDerived()
        {
            // The base implementation runs before the wrapped model object marks its own derived
            // data.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperRestrictedList)?.SignAllDerived();
        }
    }
}
