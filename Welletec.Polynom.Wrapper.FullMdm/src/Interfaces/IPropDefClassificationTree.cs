using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Classification tree view over property definitions. Marked for generation.
    /// </summary>
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPropDefClassificationTree : Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITree, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Underlying tree; note that it is typed as a class, not an interface.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTree WrapperPropDefClassificationTree { get; }
    }
}
