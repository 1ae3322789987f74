/*
 * Wraps a security-model position behind the IPosition API. Reads go straight to the wrapped
 * object, and each change made here goes through the position event logger. The constructor stores
 * the wrapped position, subscribes to it and builds an identifier from its ObjectId. Mutating
 * members hand the logger a lambda that performs the edit, along with the old and new values. The
 * user and role collection views are built once, on first read, and then cached. The Wrapper*
 * properties return the same wrapped object under each of its interfaces.
 */
using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using R7 = Welletec.Polynom.Wrapper.Security.Extensions.Model;
using R8 = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using R9 = Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Position : SecurityElement, IPosition
    {
        /// <summary>
        /// Backing members for Roles and Users. Each stays null until its property is first read
        /// and is then reused for the lifetime of this object.
        /// </summary>
        private ICollectionWrappingMember<IRole> _rolesMember;
        private ICollectionWrappingMember<IUser> _usersMember;

        public Position(R7::IPosition wrapperPosition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperPosition, registry, subscriptionsManager, objectIdMapper)
        {
            WrapperPosition = wrapperPosition;
            MainPropertySubscriber.SubscribeTo(WrapperPosition, new SubscriptionInfo(SubscriptionPriority.Normal));
            // The object type is looked up by name. If ObjectType has no member named Position,
            // parsing fails and Identifier is not assigned by this constructor.
            if (Enum.TryParse("Position", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperPosition.ObjectId);
            }
        }

        /// <summary>
        /// The logger is fetched from the registry on every access instead of being stored.
        /// </summary>
        private PositionLogger PositionLogger => Registry.EventLoggersSource.PositionLogger;
        public R7::IPosition WrapperPosition { get; }

        public override ObjectStorageType WrapperStorageType => WrapperPosition.StorageType.ToObjectStorageType();

        public override bool WrapperWriteAccess => WrapperPosition.WriteAccess;

        public string Name
        {
            get => WrapperPosition.Name;
            set
            {
                // Equal values skip the logger call. For example, assigning "Lathe" to a position
                // already named "Lathe" does nothing.
                string oldValue = Name;
                string newValue = value;
                if (oldValue != newValue)
                {
                    // The assignment itself lives in the lambda. The logger receives it together
                    // with the wrapped position, the resource label of the property, and both
                    // values.
                    PositionLogger.LogPropertyEditing<string>(
                        (position, oldValue, newValue) => position.Name = newValue,
                        WrapperPosition,
                        StringResources.Name,
                        oldValue,
                        newValue
                    );
                }
            }
        }

        public void Delete()
        {
            PositionLogger.LogDeleting(
                () => WrapperPosition.Delete(),
                WrapperPosition
            );
        }
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void MoveTo(IDepartment destinationDepartment)
        {
            // Interface references are compared by reference. The early return therefore happens
            // only when Department yields the very same instance as destinationDepartment, or when
            // both are null.
            IDepartment currentDepartment = Department;
            IDepartment newDepartment = destinationDepartment;
            if (currentDepartment == newDepartment)
            {
                return;
            }

            // The lambda ignores its argument and moves the wrapped position. A null destination
            // is passed on as null, and the logger receives the department names as they were
            // before the move.
            PositionLogger.LogMoving(
                _ => WrapperPosition.MoveTo(destinationDepartment?.WrapperDepartment),
                WrapperPosition,
                currentDepartment.Name,
                newDepartment?.Name
            );
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddUser(IUser user)
        {
            PositionLogger.LogUserAdding(
                (position, userToAdd) => position.AddUser(userToAdd),
                WrapperPosition,
                user?.WrapperUser
            );
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool RemoveUser(IUser user)
        {
            // Captured by the lambda below. It stays false unless the logger invokes the removal,
            // in which case it holds the wrapped RemoveUser result.
            bool operationResult = false;
            PositionLogger.LogUserRemoving(
                (position, userToRemove) => operationResult = position.RemoveUser(userToRemove),
                WrapperPosition,
                user?.WrapperUser
            );
            return operationResult;
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddRole(IRole role)
        {
            PositionLogger.LogRoleAdding(
                (position, roleToAdd) => position.AddRole(roleToAdd),
                WrapperPosition,
                role?.WrapperRole
            );
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool RemoveRole(IRole role)
        {
            // Works the same way as in RemoveUser: it is false unless the lambda runs, and
            // otherwise holds the wrapped RemoveRole result.
            bool operationResult = false;
            PositionLogger.LogRoleRemoving(
                (position, roleToRemove) => operationResult = position.RemoveRole(roleToRemove),
                WrapperPosition,
                role?.WrapperRole
            );
            return operationResult;
        }

        [MetaMemberType(MemberTypes.Role)]
        public IDepartment Department => Registry.Factory.Create(WrapperPosition.Department) as IDepartment;

        /// <summary>
        /// On first read the collection member is created from the wrapped Users, with this object
        /// as owner and the property name. It is then cached in _usersMember.
        /// </summary>
        public IModelCollection<IUser> Users => (_usersMember ??= Registry.Factory.CreateCollectionMember<R7::IUser, IUser>(
            WrapperPosition.Users, this, nameof(Users)
        )).Collection;

        /// <summary>
        /// Same lazy pattern as Users, cached in _rolesMember.
        /// </summary>
        public IModelCollection<IRole> Roles => (_rolesMember ??= Registry.Factory.CreateCollectionMember<R7::IRole, IRole>(
            WrapperPosition.Roles, this, nameof(Roles)
        )).Collection;

        public Guid Id => WrapperPosition.Id;

        public R7::ISecurityElement WrapperSecurityElement => WrapperPosition;

        public R8::IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperPosition;

        public R9::ICodeableApiObject WrapperCodeableApiObject => WrapperPosition;

        public R7::IAbleToHaveExternalId WrapperAbleToHaveExternalId => WrapperPosition;

        public R8::IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperPosition;

        public R8::IAbleToHaveName WrapperAbleToHaveName => WrapperPosition;

        /// <summary>
        /// Unlike the other views this is an explicit cast, so it throws InvalidCastException if
        /// the wrapped position does not implement IDeleteable.
        /// </summary>
        public IDeleteable WrapperDeleteableApiObject => (IDeleteable)WrapperPosition;

        public bool CanMoveTo(IDepartment destinationDepartment)
        {
            // The check is delegated to the wrapped position. When no destination is given, null
            // is passed.
            return WrapperPosition.CanMoveTo(destinationDepartment?.WrapperDepartment);
        }

        public override bool WrapperIsAlive()
        {
            // Returns false rather than throwing when there is no wrapped position.
            return WrapperPosition?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class signs its part first. SignAllDerived is then called on the wrapped
            // position, if there is one.
            base.WrapperSignAllDerived();
            WrapperPosition?.SignAllDerived();
        }
    }
}
