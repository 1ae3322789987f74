/*
 * Declares the API contract for a property definition: its type, default value, owning group,
 * usage statistics and the contracts that use it. It also has operations to change its type, move
 * it to another group and assign a value for an owner under a contract. IPropertyDefinition is
 * itself an IPropertyQualifier, so it can be passed to
 * IPropertyOwner.GetProperty(IPropertyQualifier). Each mutating operation has a Can query with the
 * same argument beside it: CanChangeType for ChangeType and CanMoveTo for MoveTo.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertyDefinition: IDeleteableApiObject, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, ICodeableApiObject, IAbsoluteCodeableApiObject, IBaseGroupMember, IPropertyQualifier, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription
    {
        [MetaMemberType(MemberTypes.Derived)]
        IPropertyValueData DefaultPropertyValue { get; }

        [MetaMemberType(MemberTypes.Derived)]
        bool HasValues { get; }

        IModelCollection<IContract> ContractsWhereThisPropertyDefinitionIsUsed { get; }

        Enums.PropertyType Type { get; }

        [MetaMemberType(MemberTypes.Role)]
        IPropDefGroup OwnerGroup { get; set; }

        IReadOnlyList<IStatisticItem> Statistic { get; }
        IMeasureUnit? DefaultMeasureUnit { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition { get; }

        /// <summary>
        /// The int and Guid parameters have the same types as IPropertyValueData.Hash and
        /// IPropertyValueData.Signature.
        /// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGeneratedInApi)]
        bool CheckPropValueExists(int hash, System.Guid bigHash);

        /// <summary>
        /// Returns a bool, as the derived HasValues property does, and is tagged
        /// ShouldNotBeGeneratedInApi like CheckPropValueExists.
        /// </summary>
        [GenerationOptions(GenerationOptions.ShouldNotBeGeneratedInApi)]
        bool CheckHasValues();

        IPropertyDefinitionMetadata GetMetadata();

        bool CanChangeType(Enums.PropertyType newType);

        /// <summary>
        /// Tagged Unsafe, and returns an IPropertyDefinition instead of void.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IPropertyDefinition ChangeType(Enums.PropertyType newType);

        /// <summary>
        /// Unlike IProperty.AssignPropertyValue, this takes the value owner and the contract as
        /// explicit arguments.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        IPropertyValue AssignPropertyValue(IPropertyValueOwner owner, IContract contract, IPropertyValueData data);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void MoveTo(IPropDefGroup destinationPropDefGroup);

        bool CanMoveTo(IPropDefGroup destinationPropDefGroup);

        /// <summary>
        /// Has the same shape as IPropertyOwner.IsValueValidByUniqueness, except that the owner is
        /// passed here in place of the definition.
        /// </summary>
        bool IsValueValidByUniqueness(IPropertyOwner propertyOwner, IContract contract, IPropertyValueData valueData);
    }
}
