/*
 * Describes a pairing of two contract property sources, one containing the other, that can serve
 * as a target qualifier for both formulas and search conditions; the wrapper-layer counterpart is
 * reachable through WrapperNestedContractPropertySourceWrapper.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface INestedContractPropertySourceWrapper : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaTargetQualifier, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISearchConditionTargetQualifier
    {
        /// <summary>
        /// Both ends share the type IContractPropertySource, so only the member name tells the
        /// containing side from the nested side, and mixing them up still compiles.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource ContainingItem { get; }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IContractPropertySource NestedItem { get; }

        /// <summary>
        /// Full qualification selects the Contracts wrapper type over this interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper WrapperNestedContractPropertySourceWrapper { get; }
    }
}
