/*
 * Models a position inside a department within the security model. It keeps the users holding it
 * and the roles linked to it, and lets callers add or remove either. It can be moved to another
 * department, with CanMoveTo as the check that goes with the move.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPosition : Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityElement, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveExternalId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId
    {
        /// <summary>
        /// Read-only; through this interface the department changes only via MoveTo.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartment Department { get; }

        /// <summary>
        /// Both collections are read-only properties; membership changes go through
        /// AddUser/RemoveUser and AddRole/RemoveRole.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IUser> Users { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IRole> Roles { get; }

        /// <summary>
        /// Typed with Wrapper.Security.Extensions.Model, a namespace not among this file's using
        /// directives, so the full name is required here.
        /// </summary>
        Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition WrapperPosition { get; }

        /// <summary>
        /// Add returns void while the matching Remove returns bool, so only removal reports its
        /// outcome to the caller.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void AddUser(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser user);

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        bool RemoveUser(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser user);

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void AddRole(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole role);

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        bool RemoveRole(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole role);

        /// <summary>
        /// A query with no Unsafe tag; call it before MoveTo to learn whether the move is allowed,
        /// since MoveTo itself returns nothing.
        /// </summary>
        bool CanMoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartment destinationDepartment);

        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void MoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartment destinationDepartment);
    }
}
