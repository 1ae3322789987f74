/*
 * Declares the API contract for one property of a property owner. It ties together the owner, the
 * contract, the definition, a qualifier and the current value, and exposes the matching wrapper
 * property from the Properties extensions model. A value is set by passing IPropertyValueData to
 * AssignPropertyValue, which returns the resulting IPropertyValue. EmitPropertyEvents takes a
 * PropertyValueDifference from the wrapper ownership model rather than an API type.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IProperty: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        [MetaMemberType(MemberTypes.RoleDefault)]
        IPropertyOwner Owner { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        string DisplayName { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        IContract Contract { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        IPropertyDefinition Definition { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        ILinkedPropertyInfo LinkedPropertyInfo { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        IPropertyValue Value { get; }

        [MetaMemberType(MemberTypes.Attribute)]
        bool IsOwn { get; }

        /// <summary>
        /// Tagged DerivedAttribute, while the neighbouring IsOwn is tagged as a plain Attribute.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsLinked { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        IContractPropertySource ContractPropertySource { get; }

        [MetaMemberType(MemberTypes.RoleDefault)]
        IPropertyQualifier Qualifier { get; }

        [MetaMemberType(MemberTypes.Role)]
        IEvaluationPropertyInfo EvaluationPropertyInfo { get; }

        System.Guid Id { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty WrapperProperty { get; }

        /// <summary>
        /// The only member of this interface tagged ShouldNotBeGenerated.
        /// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGenerated)]
        void EmitPropertyEvents(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.PropertyValueDifference difference);
        /// <summary>
        /// The argument can also be an IPropertyValue, because IPropertyValue itself implements
        /// IPropertyValueData.
        /// </summary>
        IPropertyValue AssignPropertyValue(IPropertyValueData data);
        /// <summary>
        /// Tagged Unsafe, like IPropertyOwner.Evaluate.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        void Evaluate();
     
    }
}
