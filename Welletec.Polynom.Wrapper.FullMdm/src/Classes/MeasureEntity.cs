/*
 * Exposes a measure entity model as a FullMdm API object: name, code, basic unit, description,
 * statistics, unit collection, unit creation, conversion and deletion. Reads go straight to the
 * model. Writes of Name, Code, BasicUnit and Description compare the old and new values first and,
 * only when they differ, pass an assigning lambda to the entity's event logger, which performs the
 * change. Unit creation and deletion are likewise routed through loggers from
 * Registry.EventLoggersSource. Model objects returned to callers, such as units and statistic
 * items, are wrapped by Registry.Factory.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System.Collections.Generic;
using System.Linq;
using IMeasureEntityModel = Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureEntity;
using ICodeableApiObject = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject;
using IAbleToHaveChangeableName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName;
using IAbleToHaveName = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName;
using IAbleToHaveDescription = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription;
using IAbleToHaveId = Welletec.Polynom.Wrapper.Common.Extensions.Model.IAbleToHaveId;
using Welletec.Polynom.Common.Subscriptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class MeasureEntity : ApiObject, IMeasureEntity
    {
        /// <summary>
        /// Holds the lazily built wrapper for Units, created on first access and reused afterwards.
        /// </summary>
        private ICollectionWrappingMember<IMeasureUnit> _unitsMember;

        public MeasureEntity(IMeasureEntityModel wrapperMeasureEntity, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperMeasureEntity = wrapperMeasureEntity;
            MainPropertySubscriber.SubscribeTo(WrapperMeasureEntity, new(Polynom.Common.Subscriptions.SubscriptionPriority.BeforeReactionHigh), Polynom.Common.Subscriptions.SubscriptionMode.Identity);

            if (Enum.TryParse<ObjectType>(nameof(ObjectType.MeasureEntity), out var type))
                Identifier = new(type, WrapperMeasureEntity.ObjectId);
        }

        /// <summary>
        /// Resolved from the registry on every access rather than stored.
        /// </summary>
        private MeasureEntityLogger MeasureEntityLogger => Registry.EventLoggersSource.MeasureEntityLogger;

        public override ObjectStorageType WrapperStorageType => ((IStoreable)WrapperMeasureEntity).StorageType.ToObjectStorageType();
        public override bool WrapperWriteAccess => ((IStoreable)WrapperMeasureEntity).WriteAccess;

        public IMeasureEntityModel WrapperMeasureEntity { get; }

        public string Name
        {
            get => WrapperMeasureEntity.Name;
            set
            {
                var oldValue = Name;
                var newValue = value;

                // For strings != compares content. Setting Name to "kg" when it is already "kg"
                // therefore logs nothing and writes nothing. The lambda ignores its second
                // argument and assigns newValue to the model.
                if (oldValue != newValue)
                    MeasureEntityLogger.LogPropertyEditing((measureEntity, _, newValue) => measureEntity.Name = newValue,
                        WrapperMeasureEntity, StringResources.Name, oldValue, newValue);
            }
        }

        public string Code
        {
            get => WrapperMeasureEntity.Code;
            set
            {
                var oldValue = Code;
                var newValue = value;

                if (oldValue != newValue)
                    MeasureEntityLogger.LogPropertyEditing((measureEntity, _, newValue) => measureEntity.Code = newValue,
                        WrapperMeasureEntity, StringResources.Code, oldValue, newValue);
            }
        }

        [MetaMemberType(MemberTypes.Role)]
        public IMeasureUnit BasicUnit
        {
            // Wraps the model's basic unit through the factory; the as cast yields null if the
            // result isn't an IMeasureUnit.
            get => Registry.Factory.Create(WrapperMeasureEntity.BasicUnit) as IMeasureUnit;
            set
            {
                var oldValue = BasicUnit;
                var newValue = value;

                // Both values are IMeasureUnit interfaces, so != compares references. The lambda
                // stores the model unit behind the new wrapper, not the wrapper itself.
                if (oldValue != newValue)
                    MeasureEntityLogger.LogPropertyEditing((measureEntity, _, newValue) => measureEntity.BasicUnit = newValue.WrapperMeasureUnit,
                        WrapperMeasureEntity, StringResources.BasicUnit, oldValue, newValue);
            }
        }

        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperMeasureEntity.Description;
            set
            {
                var oldValue = Description;
                var newValue = value;

                // Unlike the other setters, this one calls LogPropertyEditingWithoutValues.
                if (oldValue != newValue)
                    MeasureEntityLogger.LogPropertyEditingWithoutValues((measureEntity, _, newValue) => measureEntity.Description = newValue,
                        WrapperMeasureEntity, StringResources.Description, oldValue, newValue);
            }
        }

        /// <summary>
        /// Each read calls GetStatistic with the Legacy options and the common object id generator.
        /// It then wraps every item through the factory and builds a fresh list.
        /// </summary>
        public IReadOnlyList<IStatisticItem> Statistic =>
            WrapperMeasureEntity.GetStatistic(Registry.PropertiesModelRegistry, Polynom.Wrapper.Common.Extensions.Statistic.StatisticOptions.Legacy, Registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator).
            Select(item => Registry.Factory.CreateStatisticItem(item)).ToList();

        public IMeasureUnit CreateMeasureUnit(string name, double fromBasicFactor = 1, double fromBasicOffset = 0, string designation = null, string code = null, Guid? id = null, ObjectStorageType storageType = ObjectStorageType.Persistent)
        {
            // HasId decides whether the model creates the unit under the supplied id or with its
            // own choice. Either way, creation happens inside the unit logger's LogCreating.
            var measureUnit = Registry.EventLoggersSource.MeasureUnitLogger.LogCreating(()=> id.HasId() ? WrapperMeasureEntity.CreateMeasureUnit(id.Value, name) : WrapperMeasureEntity.CreateMeasureUnit(name));

            // Factor and offset are always written, so the defaults give a unit with factor 1 and
            // offset 0. For example, CreateMeasureUnit("km", 1000) stores factor 1000 and offset
            // 0.
            measureUnit.FromBasicFactor = fromBasicFactor;
            measureUnit.FromBasicOffset = fromBasicOffset;

            // Designation and code are written only when supplied, leaving the model's values in
            // place for null.
            if (designation != null)
                measureUnit.Designation = designation;

            if (code != null)
                measureUnit.Code = code;

            return Registry.Factory.CreateMeasureUnit(measureUnit);
        }

        public void Delete()
        {
            // Passes the model's Delete method to the logger, which is handed the entity along
            // with it.
            MeasureEntityLogger.LogDeleting(WrapperMeasureEntity.Delete, WrapperMeasureEntity);
        }


        /// <summary>
        /// ??= builds the collection member once from the model's Units, this object and the name
        /// "Units". Every later read returns the same member's Collection.
        /// </summary>
        public IModelCollection<IMeasureUnit> Units => (_unitsMember ??= Registry.Factory.CreateCollectionMember<Welletec.Polynom.Wrapper.Measurements.Extensions.Model.IMeasureUnit, IMeasureUnit>(WrapperMeasureEntity.Units, this, nameof(Units))).Collection;
        public Guid Id => ((IAbleToHaveId)WrapperMeasureEntity).Id;
        public IDeleteable WrapperDeleteableApiObject => (IDeleteable)WrapperMeasureEntity;
        public ICodeableApiObject WrapperCodeableApiObject => WrapperMeasureEntity;
        public IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperMeasureEntity;
        public IAbleToHaveName WrapperAbleToHaveName => WrapperMeasureEntity;
        public IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperMeasureEntity;

        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public double Convert(IMeasureUnit srcUnit, IMeasureUnit dstUnit, double value)
        {
            // The result comes entirely from srcUnit.ConvertTo. This entity takes no part beyond
            // forwarding dstUnit and value.
            return srcUnit.ConvertTo(dstUnit, value);
        }

        /// <summary>
        /// Reports false when the model doesn't implement IAbleToDie.
        /// </summary>
        public override bool WrapperIsAlive() => (WrapperMeasureEntity as IAbleToDie)?.IsAlive ?? false;
        public override void WrapperSignAllDerived()
        {
            // The base signing runs before the model's SignAllDerived, which is skipped when the
            // model isn't an IModelObject.
            base.WrapperSignAllDerived();
            (WrapperMeasureEntity as IModelObject)?.SignAllDerived();
        }
    }
}
