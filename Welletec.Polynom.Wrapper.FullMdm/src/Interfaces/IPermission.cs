/*
 * Describes a named, coded, deletable permission made up of permission items, with a read-only
 * flag for the current user.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPermission : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId
    {
        /// <summary>
        /// Each IPermissionItem points back to its Permission and to an IRole, so this collection
        /// ties the permission to roles.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IPermissionItem> PermissionItems { get; }

        /// <summary>
        /// Tagged DerivedAttribute in the member metadata, the only member in this contract so
        /// tagged, and it has no setter.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool CurrentUserHasPermission { get; }

        Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions.IPermission WrapperPermission { get; }
    }
}
