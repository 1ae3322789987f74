/*
 * Ties one role to one permission through a settable boolean Value; these are the entries that
 * IPermission.PermissionItems collects.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPermissionItem : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Only Value is writable here; Role and Permission have getters only.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        bool Value { get; set; }

        /// <summary>
        /// The two role-tagged members give the ends of the item: an IRole here and the IPermission
        /// below.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole Role { get; }

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPermission Permission { get; }

        /// <summary>
        /// Full qualification picks the Security Permissions wrapper type.
        /// </summary>
        Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermissionItem WrapperPermissionItem { get; }
    }
}
