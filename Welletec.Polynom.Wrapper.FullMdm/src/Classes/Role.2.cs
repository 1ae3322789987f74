/*
 * Wraps a security-model role and exposes it through the FullMdm IRole interface. The constructor
 * stores the wrapped role, subscribes it through MainPropertySubscriber and builds an identifier
 * from the ObjectType member named after the class and the wrapped ObjectId. Renaming, deleting
 * and adding or removing users go through the registry's event loggers. Each logger call receives
 * a lambda that performs the change on the wrapped role. Adding and removing positions skip the
 * loggers and call the position's own wrapped object with this role. Users, AllUsers and Positions
 * each build a collection member through the registry factory on first read and cache it in a
 * field.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.DocComments;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Events;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using ICodeableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject;
using IPosition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition;
using IRole = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRole;
using ISecurityAccessSubject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityAccessSubject;
using ISecurityElement = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityElement;
using IUser = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IUser;

/// <summary>
/// <inheritdoc cref="Class"/>
/// Implements interface IRole.
/// </summary>
// ReSharper disable once RedundantNameQualifier
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Role : SecurityAccessSubject, IRole
{
    /// <summary>
    /// Collection members cached per instance: each stays null until its property is first read,
    /// then `??=` creates it once and later reads reuse the same member and its Collection.
    /// </summary>
    private ICollectionWrappingMember<IUser>? _allUsersMember;
    private ICollectionWrappingMember<IPosition>? _positionsMember;
    private ICollectionWrappingMember<IUser>? _usersMember;

    /// <summary>
    /// <inheritdoc cref="Role"/>
    /// </summary>
    /// <param name="wrapperRole">Related <see cref="Security.Extensions.Model.IRole" /></param>
    /// <param name="registry"><inheritdoc cref="ApiEntity" path="param[@name='registry']" /></param>
    /// <param name="subscriptionsManager"><inheritdoc cref="ApiEntity" path="param[@name='subscriptionsManager']" /></param>
    /// <param name="objectIdMapper"><inheritdoc cref="ApiEntity" path="param[@name='objectIdMapper']" /></param>
    public Role(
        Security.Extensions.Model.IRole wrapperRole,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(wrapperRole, registry, subscriptionsManager, objectIdMapper)
    {
        // Assigned before the subscription and identifier steps because both read WrapperRole;
        // moving this line later would make them see null.
        this.WrapperRole = wrapperRole;

        MainPropertySubscriber.SubscribeTo(this.WrapperRole, new SubscriptionInfo());
        // nameof gives the fixed text "Role" and the generic TryParse is case-sensitive. If
        // ObjectType has no member spelled exactly that way, TryParse returns false and this
        // constructor does not assign Identifier.
        if (Enum.TryParse<Enums.ObjectType>(nameof(Role), out var enumValue))
        {
            // The identifier pairs the parsed object type with the wrapped role's ObjectId, so two
            // wrappers over the same role get equal type and id parts.
            this.Identifier = new ApiObjectIdentifier(enumValue, this.WrapperRole.ObjectId);
        }
    }

    /// <summary>
    /// Both loggers are looked up through the registry on every access rather than stored, so each
    /// call uses whatever EventLoggersSource returns at that moment.
    /// </summary>
    private RoleLogger RoleLogger => this.Registry.EventLoggersSource.RoleLogger;

    private UserLogger UserLogger => this.Registry.EventLoggersSource.UserLogger;

    /// <summary>
    /// <inheritdoc cref="WrapperStorageType" />.
    /// </summary>
    public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(this.WrapperRole.StorageType);

    /// <summary>
    /// <inheritdoc cref="WrapperWriteAccess" />.
    /// </summary>
    public override bool WrapperWriteAccess => this.WrapperRole.WriteAccess;


    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='Name']/summary" />
    /// </summary>
    public string Name
    {
        // Reads straight from the wrapped role each time; no value is cached in this wrapper.
        get => this.WrapperRole.Name;
        set
        {
            // The current name is read before any change so the logger can receive both old and
            // new values.
            var oldValue = this.Name;
            var newValue = value;
            // String inequality here is ordinal and case-sensitive, so assigning "Admin" over
            // "Admin" logs nothing and changes nothing, while "admin" over "Admin" does go
            // through.
            if (oldValue != newValue)
            {
                // The setter itself never assigns Name; the assignment lives in the lambda handed
                // to LogPropertyEditing along with the role, the Name resource label and both
                // values. The lambda's middle argument is ignored and its third is written to the
                // role's Name.
                this.RoleLogger.LogPropertyEditing(
                    (role, _, newDescriptionValue) => role.Name = newDescriptionValue,
                    this.WrapperRole,
                    StringResources.Name,
                    oldValue,
                    newValue);
            }
        }
    }

    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='AddPosition']/summary" />
    /// </summary>
    public void AddPosition(IPosition position) => position.WrapperPosition.AddRole(this.WrapperRole);

    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='RemovePosition']/summary" />
    /// </summary>
    public bool RemovePosition(IPosition position) => position.WrapperPosition.RemoveRole(this.WrapperRole);

    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='Delete']/summary" />
    public void Delete() =>
        this.RoleLogger.LogDeleting(
            () => this.WrapperRole.Delete(),
            this.WrapperRole);

    /// <summary>
    /// <inheritdoc cref="UnsafeDocComments.AddUser"/>
    /// </summary>
    /// <exception cref="FullMdmFactoryException">
    /// <inheritdoc cref="DocInfo.FullMdmFactoryException" />
    /// </exception>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public void AddUser(IUser user) =>
        this.UserLogger.LogRoleAdding(
            (coreUser, role) => role.AddUser(coreUser),
            user?.WrapperUser,
            this.WrapperRole);

    /// <inheritdoc cref="UnsafeDocComments.RemoveUser"/>
    [MetaOperationOptions(OperationOptions.Unsafe)]
    public bool RemoveUser(IUser user)
    {
        // The flag starts false and is only changed inside the lambda, so false is returned unless
        // the logger invokes the lambda and RemoveUser on the role reports success.
        var removeResult = false;
        // `user?.WrapperUser` hands null to the logger when no user is given, instead of failing
        // here; AddUser passes its user the same way.
        this.UserLogger.LogRoleRemoving(
            (coreUSer, role) => removeResult = role.RemoveUser(coreUSer),
            user?.WrapperUser,
            this.WrapperRole);
        // Returns the value captured by the lambda's closure, which is only set once
        // LogRoleRemoving has run.
        return removeResult;
    }


    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='Users']/summary" />
    /// </summary>
    public IModelCollection<IUser> Users =>
        (this._usersMember ??= this.Registry.Factory.CreateCollectionMember(this.WrapperRole.Users, this, nameof(this.Users))).Collection;

    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='AllUsers']/summary" />
    /// </summary>
    public IModelCollection<IUser> AllUsers =>
        (this._allUsersMember ??= this.Registry.Factory.CreateCollectionMember(this.WrapperRole.AllUsers, this, nameof(this.AllUsers))).Collection;

    /// <summary>
    /// <inheritdoc cref="WrapperRole" path="/interface/member[@name='Positions']/summary" />
    /// </summary>
    public IModelCollection<IPosition> Positions =>
        (this._positionsMember ??= this.Registry.Factory.CreateCollectionMember(this.WrapperRole.Positions, this, nameof(this.Positions))).Collection;

    /// <summary>
    /// <inheritdoc cref="Wrapper" />
    /// for object <see cref="Security.Extensions.Model.IRole"/>.
    /// </summary>
    public Security.Extensions.Model.IRole WrapperRole { get; }

    /// <inheritdoc cref="WrapperRole" />
    public Security.Extensions.Model.ISecurityAccessSubject WrapperSecurityAccessSubject => this.WrapperRole;

    /// <inheritdoc cref="WrapperRole" />
    public Security.Extensions.Model.ISecurityElement WrapperSecurityElement => this.WrapperRole;
    #region IAbleToHaveDescription Members

    /// <inheritdoc cref="WrapperRole" />
    public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => this.WrapperRole;
    #endregion

    #region ICodeableApiObject Members

    /// <inheritdoc cref="WrapperRole" />
    public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => this.WrapperRole;
    #endregion

    #region IAbleToHaveExternalId Members

    /// <inheritdoc cref="WrapperRole" />
    public Security.Extensions.Model.IAbleToHaveExternalId WrapperAbleToHaveExternalId => this.WrapperRole;
    #endregion

    #region IAbleToHaveChangeableName Members

    /// <inheritdoc cref="WrapperRole" />
    public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => this.WrapperRole;
    #endregion

    #region IAbleToHaveName Members

    /// <inheritdoc cref="WrapperRole" />
    public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => this.WrapperRole;
    #endregion

    #region IDeleteableObject Members

    /// <inheritdoc cref="WrapperRole" />
    public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => (Common.Extensions.Model.IDeleteable)this.WrapperRole;
    #endregion

    /// <summary>
    /// <inheritdoc cref="WrapperIsAlive" />
    /// </summary>
    public override bool WrapperIsAlive() => this.WrapperRole?.IsAlive ?? false;

    /// <summary>
    /// <inheritdoc cref="WrapperSignAllDerived" />
    /// </summary>
    public override void WrapperSignAllDerived()
    {
        // The base class signs its part first, then the wrapped role; the null-conditional call
        // skips the role when WrapperRole is null.
        base.WrapperSignAllDerived();
        this.WrapperRole?.SignAllDerived();
    }
}
