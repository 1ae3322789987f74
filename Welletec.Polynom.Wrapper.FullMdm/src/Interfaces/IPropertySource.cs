/*
 * Describes where a property comes from: a definition within an owner contract, optionally reached
 * through a link definition end and a linked concept property source. IsLinked reports the linked
 * case. The three Update overloads reset these parts: with a link end and a linked source, with a
 * link end and a definition, or with a definition alone.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertySource: IAbsoluteCodeableApiObject, IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, IAbleToHaveId
    {
        [MetaMemberType(MemberTypes.Role)]
        IPropertyDefinition Definition { get; }

        [MetaMemberType(MemberTypes.Role)]
        IContract OwnerContract { get; }

        [MetaMemberType(MemberTypes.Role)]
        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        [MetaMemberType(MemberTypes.Role)]
        IConceptPropertySource LinkedConceptPropertySource { get; }

        bool IsLinked { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search.IPropertySource WrapperPropertySource { get; }

        IPropertyDefinition GetPropertyDefinition();

        /// <summary>
        /// Returns an IContractPropertySource for the given contract. IProperty exposes that type
        /// as ContractPropertySource, and IPropertyOwner.AddDynamicProperty accepts it.
        /// </summary>
        IContractPropertySource GetContractPropertySource(IContract contract);

        void Update(ILinkDefinitionEnd linkDefinitionEnd, IConceptPropertySource linkedConceptPropertySource);

        void Update(ILinkDefinitionEnd linkDefinitionEnd, IPropertyDefinition propertyDefinition);

        void Update(IPropertyDefinition propertyDefinition);
    }
}
