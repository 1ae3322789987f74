/*
 * Declares a right on a reference, naming the security access subject it applies to, with the
 * wrapper right from the catalogization security model.
 */
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IReferenceRight: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        ISecurityAccessSubject Subject { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceRight WrapperReferenceRight { get; }
    }
}
