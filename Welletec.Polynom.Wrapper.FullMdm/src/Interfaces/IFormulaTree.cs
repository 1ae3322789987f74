/*
 * Defines the contract for a formula tree API object that exposes read-only formula options and
 * the wrapped FormulaTree model.
 */
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas.TreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// The flag is ShouldBeGenerated, and implementers must satisfy every inherited contract: tree,
    /// API entity, change notification, publisher, subscription member and identity.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IFormulaTree : ITree, IApiObject, IApiEntity, INotifyPropertyChanged, IPublisher, ISubscriptionMember, IIdentificable
    {
        /// <summary> Параметры формулы. </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        FormulaTreeOptions Options { get; }
        /// <summary> Формула. </summary>
        FormulaTree WrapperFormulaTree { get; }
    }
}
