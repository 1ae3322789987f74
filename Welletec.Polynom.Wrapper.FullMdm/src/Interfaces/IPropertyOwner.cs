/*
 * Declares the API contract for an object that holds properties. It exposes the contracts it
 * realizes and all of its contracts, the concepts it inherits or has auto-appointed, its scopes
 * and its properties. A property is looked up by definition code with an optional contract, or by
 * a qualifier. Property lists can be narrowed to a context group and shaped by
 * PropertyCollectionOptions. Contracts are added and removed with RealizeContract and
 * DerealizeContract, each paired with a Can check. Own and dynamic properties are added with
 * CreateOwnProperty, CreateOwnProperties and AddDynamicProperty.
 */
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertyOwner: IPropertyValueOwner, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, IAbleToHaveId
    {
        IModelCollection<IContract> RealizedContracts { get; }

        IModelCollection<IContract> AllContracts { get; }

        IModelCollection<IConcept> InheritedConcepts { get; }

        IModelCollection<IConcept> AutoAppointedConcepts { get; }

        IModelCollection<IProperty> Properties { get; }

        IModelCollection<IPropertyOwnerScope> Scopes { get; }

        [MetaMemberType(MemberTypes.Role)]
        IImagePropertyValue TileImage { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner { get; }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        IContractRealization RealizeContract(IContract contract);

        /// <summary>
        /// Returns a bool, while RealizeContract returns an IContractRealization, the same type
        /// that GetContractRealization returns for a contract.
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool DerealizeContract(IContract contract);

        bool CanRealizeContract(IContract contract);

        bool CanDerealizeContract(IContract contract);

        bool Realizes(IContract contract);

        /// <summary>
        /// Of the three overloads, this one takes no group, the next takes a context group, and
        /// GetPropertiesOnlyFromContextGroup names its restriction to that group. All three default
        /// options to PropertyCollectionOptions.Default.
        /// </summary>
        IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default);

        IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default);

        IModelCollection<IProperty> GetPropertiesOnlyFromContextGroup(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default);

        /// <summary>
        /// Only the single-definition form is left without the Unsafe tag; CreateOwnProperties
        /// takes a sequence of definitions.
        /// </summary>
        void CreateOwnProperty(IPropertyDefinition propertyDefinition);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        bool DeleteOwnProperty(IPropertyDefinition propertyDefinition);

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void AddDynamicProperty(IContractPropertySource contractPropertySource);

        IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data);

        IPropertyValue GetPropertyValue(string propDefCode);

        /// <summary>
        /// contract defaults to null and ignoreEvents to false; the qualifier overload takes no
        /// contract argument.
        /// </summary>
        IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false);

        IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false);

        IContractRealization GetContractRealization(IContract contract);

        Protection GetProtection();

        [MetaOperationOptions(OperationOptions.Unsafe)]
        void Evaluate();

        /// <summary>
        /// Mirrors IPropertyDefinition.IsValueValidByUniqueness, but takes the definition where
        /// that one takes the owner.
        /// </summary>
        bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData);
    }
}
