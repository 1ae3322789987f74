/*
 * Declares one item of a scope listing, as returned by
 * IPropertyOwnerScope.GetPropertyOwnerScopeItems. It holds a property owner as a role, a
 * collection of properties and the matching wrapper scope item.
 */
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IPropertyOwnerScopeItem: IApiObject, IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        [MetaMemberType(MemberTypes.Role)]
        IPropertyOwner PropertyOwner { get; }

        IModelCollection<IProperty> Properties { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem WrapperPropertyOwnerScopeItem { get; }
    }
}
