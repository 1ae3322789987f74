/*
 * Shared contract for anything that can hold property-definition groups. Both IPropDefCatalog and
 * IPropDefGroup inherit it, so code that moves groups can treat the two alike.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPropDefGroupOwner : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Read-only property; the ways to add groups that these contracts offer are
        /// CreatePropDefGroup on a catalog or group, and IPropDefGroup.MoveTo.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IPropDefGroup> PropDefGroups { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefGroupOwner WrapperPropDefGroupOwner { get; }
    }
}
