/*
 * Presents a wrapped property from the properties model as an API object. Attribute members read
 * straight from WrapperProperty, while role members are turned into API objects through
 * Registry.Factory on each read. The constructor subscribes the wrapped property for events, and
 * OnEventProcessingOverride turns incoming events into property-changed notifications or a
 * NeedCalculateEvent. Evaluate, Calculate and AssignPropertyValue hand their work to the
 * registry's behavior, the wrapped property or the property definition.
 */
#pragma warning disable CS0618,CS1591
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Events;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    [DontGenerateBaseType(typeof(ICalculateable))]
    internal class Property : ApiObject, IProperty
    {
        public Property(
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty wrapperProperty,
            IFullMdmRegistry registry,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper
        )
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            this.WrapperProperty = wrapperProperty;
            // WrapperProperty must be assigned before this call, because both the subscription and
            // the identifier below read it; the subscription is made at the lowest priority.
            MainPropertySubscriber.SubscribeTo(this.WrapperProperty, new SubscriptionInfo(SubscriptionPriority.Min));
            // Identifier is set only if "Property" parses as an ObjectType member; otherwise it
            // keeps whatever value the base constructor left.
            if (Enum.TryParse<ObjectType>("Property", out ObjectType type))
            {
                this.Identifier = new ApiObjectIdentifier(type, this.WrapperProperty.ObjectId);
            }
        }
        /// <summary>
        /// Write access comes from the wrapped property, so changes to it surface through the
        /// WriteAccess notifications raised below.
        /// </summary>
        public override bool WrapperWriteAccess => WrapperProperty.WriteAccess;
        public Guid Id => WrapperProperty.Qualifier.Id;
        [MetaOperationOptions(OperationOptions.Unsafe)]
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyValueData data)
        {
            // Owner and Contract are each resolved again through the factory for this call, so the
            // definition receives current API wrappers of this property's owner and contract.
            return Definition.AssignPropertyValue(Owner, Contract, data);
        }
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void Evaluate()
        {
            Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IConceptualProperty property = this.WrapperProperty as Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IConceptualProperty;
            // Only conceptual properties have a formula to evaluate; any other wrapped property
            // returns here with no effect and no error.
            if (property == null)
            {
                return;
            }
            Registry.PropertyOwnerBehavior.EvaluateFormula(property);
        }
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyOwner Owner => Registry.Factory.Create(WrapperProperty.Owner) as IPropertyOwner;
        [MetaMemberType(MemberTypes.Attribute)]
        public string DisplayName => WrapperProperty.DisplayName;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IContract Contract => Registry.Factory.Create(WrapperProperty.Contract) as IContract;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyDefinition Definition => Registry.Factory.Create(WrapperProperty.Definition) as IPropertyDefinition;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public ILinkedPropertyInfo LinkedPropertyInfo => Registry.Factory.Create(WrapperProperty.LinkedPropertyInfo) as ILinkedPropertyInfo;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyValue Value => Registry.Factory.Create(WrapperProperty.Value) as IPropertyValue;
        [MetaMemberType(MemberTypes.Attribute)]
        public bool IsOwn => WrapperProperty.IsOwn;
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsLinked => WrapperProperty.IsLinked;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IContractPropertySource ContractPropertySource => Registry.Factory.Create(WrapperProperty.ContractPropertySource) as IContractPropertySource;
        [MetaMemberType(MemberTypes.RoleDefault)]
        public IPropertyQualifier Qualifier => Registry.Factory.Create(WrapperProperty.Qualifier) as IPropertyQualifier;
        [MetaMemberType(MemberTypes.Role)]
        public IEvaluationPropertyInfo EvaluationPropertyInfo => Registry.Factory.Create(WrapperProperty.EvaluationPropertyInfo) as IEvaluationPropertyInfo;
        /// <summary>
        /// Set once in the constructor and never replaced, so every member of this class reads from
        /// the same wrapped property.
        /// </summary>
        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty WrapperProperty { get; }
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public void EmitPropertyEvents(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference difference)
        {
            // The difference is a flag set, so one call can raise several notifications; flags not
            // tested here raise none.
            if (difference.HasFlag(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference.DisplayName))
            {
                OnPropertyChanged(nameof(DisplayName));
            }
            if (difference.HasFlag(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference.Definition))
            {
                OnPropertyChanged(nameof(Definition));
            }
            // Either a Value change or an EvaluationState change is reported to listeners as a
            // change of Value.
            if (difference.HasFlag(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference.Value)
                || difference.HasFlag(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference.EvaluationState)
                )
            {
                OnPropertyChanged(nameof(Value));
            }
            if (difference.HasFlag(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference.WriteAccess))
            {
                OnPropertyChanged(nameof(WriteAccess));
            }
        }
        protected override void OnEventProcessingOverride(IPublisher publisher, Event @event)
        {
            // The base handling runs first, before any notification from this class.
            base.OnEventProcessingOverride(publisher, @event);
            // A rights change only raises a WriteAccess notification here; if it is not also an
            // OwnerPropertyEvent, it goes on to the NeedCalculateEvent step below.
            if (@event is Welletec.Polynom.Engine.Core.Entity.Subscriptions.RightChangedEvent)
            {
                this.OnPropertyChanged(nameof(this.WriteAccess));
            }
            if (@event is Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.OwnerPropertyEvent opEvent)
            {
                EmitPropertyEvents(opEvent.Difference);
                // Returning here means an owner-property event never triggers a
                // NeedCalculateEvent; only its flags are turned into notifications.
                return;
            }
            // Every other event asks for recalculation unless the wrapped property is set to
            // ignore events.
            if (!WrapperProperty.IgnoreEvents)
            {
                this.EmitEvent(new NeedCalculateEvent());
            }
        }
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        public void Calculate()
        {
            // Unlike Evaluate, this calls the wrapped property's own Evaluate for any kind of
            // property, without the conceptual-property check or the registry behavior.
            this.WrapperProperty.Evaluate();
        }
    }
}
