/*
 * Wraps a security-model department as a FullMdm department. Property reads and simple writes go
 * straight to the wrapped object, while creating children, renaming, moving and deleting run as
 * callbacks through the event loggers so each change is logged. The constructor stores the wrapped
 * department, subscribes to its changes at DepApp priority and sets the identifier. New
 * sub-departments and positions are created through the security model registry and then wrapped
 * by the registry factory. Child collections are wrapped on first use and cached in soft-reference
 * fields, and the many Wrapper properties expose the same wrapped department through different
 * interfaces.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using System;
using System.Diagnostics.CodeAnalysis;
using IDepartment = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartment;
using IPosition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition;
using IDepartmentOwner = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDepartmentOwner;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class Department : SecurityElement, IDepartment
{
    public Department(
        Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment wrapperDepartment,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(wrapperDepartment, registry, subscriptionsManager, objectIdMapper)
    {
        // Assigned before the subscription below, which reads WrapperDepartment.
        WrapperDepartment = wrapperDepartment;

        // Wrapper department changes subscription
        MainPropertySubscriber.SubscribeTo(
            WrapperDepartment,
            new SubscriptionInfo(SubscriptionPriority.DepApp));

        // Parsing the name of ObjectType.Department gives back that same member. If parsing
        // failed, Identifier would simply stay unset.
        if (Enum.TryParse(nameof(ObjectType.Department), out ObjectType objectType))
            Identifier = new(objectType, WrapperDepartment.ObjectId);
    }

    /// <summary>
    /// Looked up from the registry on every access rather than stored.
    /// </summary>
    private DepartmentLogger DepartmentLogger => Registry.EventLoggersSource.DepartmentLogger;

    #region IStoreableObject
    public override ObjectStorageType WrapperStorageType =>
        EnumConverter.ToObjectStorageType(WrapperDepartment.StorageType);

    public override bool WrapperWriteAccess => WrapperDepartment.WriteAccess;
    #endregion

    #region IDepartment

    /// <summary>
    /// An id that passes HasId is used as given; otherwise a new comb GUID is made. The optional
    /// fields are set after the logged creation and only when non-null, so null keeps the new
    /// department's default, while an empty string is written as is. The result is wrapped by the
    /// factory.
    /// </summary>
    public IDepartment CreateSubDepartment(string name, string code = null, string description = null, string phone = null, string web = null, Guid? id = default)
    {
        var wrapperSubDepartment = DepartmentLogger.LogCreating(() => Registry.PropertiesModelRegistry.SecurityModelRegistry
            .CreateDepartment(id.HasId() ? id.Value : CombGuidHelper.NewGuid(), WrapperDepartment, name));
        if (code != null)
            wrapperSubDepartment.Code = code;
        if (description != null)
            wrapperSubDepartment.Description = description;
        if (phone != null)
            wrapperSubDepartment.Phone = phone;
        if (web != null)
            wrapperSubDepartment.Web = web;
        return Registry.Factory.CreateDepartment(wrapperSubDepartment);
    }

    public string Name
    {
        get => WrapperDepartment.Name;
        set
        {
            var oldValue = Name;
            var newValue = value;

            // An unchanged name is neither written nor logged.
            if (oldValue == newValue)
                return;

            // The write happens only inside this callback, which receives the wrapped department
            // and the new value from the logger.
            DepartmentLogger.LogPropertyEditing((department, _, newValue) =>
            {
                department.Name = newValue;
            }, WrapperDepartment, StringResources.Name, oldValue, newValue);
        }
    }

    public bool CanMoveTo(IDepartmentOwner destinationDepartmentOwner)
    {
        // A null destination, or one whose wrapped owner is not a security department, reaches
        // CanMoveTo as null.
        return WrapperDepartment.CanMoveTo(destinationDepartmentOwner?.WrapperDepartmentOwner as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment);
    }

    public void MoveTo(IDepartmentOwner destinationDepartmentOwner)
    {
        var oldSuperDepartment = SuperDepartment;
        // An owner that is not an IDepartment becomes null here. If the current super department
        // is also null, the check below returns without moving.
        var newSuperDepartment = destinationDepartmentOwner as IDepartment;

        if (Equals(oldSuperDepartment, newSuperDepartment))
            return;

        // "<Null>" stands in for a missing super department in the log entry.
        var oldLocationName = oldSuperDepartment?.Name ?? "<Null>";
        var newLocationName = newSuperDepartment?.Name ?? "<Null>";

        // The wrapped move runs inside the department logger's moving callback, with the old and
        // new location names recorded.
        DepartmentLogger.LogMoving((_) => WrapperDepartment.MoveTo(destinationDepartmentOwner?.WrapperDepartmentOwner as Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment),
            WrapperDepartment, oldLocationName, newLocationName);
    }

    public IPosition CreatePosition(string name, Guid? id = default)
    {
        // Uses the position logger rather than the department logger. When an id passes HasId, it
        // goes to the registry's overload that takes an id; otherwise the overload without one is
        // called.
        var wrapperPosition = Registry.EventLoggersSource.PositionLogger.LogCreating(() => id.HasId()
            ? Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePosition(id.Value, WrapperDepartment, name)
            : Registry.PropertiesModelRegistry.SecurityModelRegistry.CreatePosition(WrapperDepartment, name));

        return Registry.Factory.CreatePosition(wrapperPosition);
    }

    public void Delete()
    {
        // The wrapped delete runs inside the logger's deleting callback.
        DepartmentLogger.LogDeleting(() => WrapperDepartment.Delete(), WrapperDepartment);
    }

    /// <summary>
    /// Unlike Name, writes to Phone and Web go straight to the wrapped department without a logging
    /// call.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    public string Phone
    {
        get => WrapperDepartment.Phone;
        set => WrapperDepartment.Phone = value;
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public string Web
    {
        get => WrapperDepartment.Web;
        set => WrapperDepartment.Web = value;
    }

    [MetaMemberType(MemberTypes.Role)]
    public IDepartment SuperDepartment => Registry.Factory.Create(WrapperDepartment.SuperDepartment) as IDepartment;

    /// <summary>
    /// EnsureCollectionMember gets the cached field by ref so it can reuse the wrapping member or
    /// store a new one, then exposes its Collection.
    /// </summary>
    public IModelCollection<IPosition> Positions =>
        Registry.Factory
            .EnsureCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IPosition, IPosition>(
                ref _positionsMember, WrapperDepartment.Positions, this)
            .Collection;

    public IModelCollection<IDepartment> SubDepartments =>
        Registry.Factory
            .EnsureCollectionMember<Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment, IDepartment>(
                ref _subDepartmentsMember, WrapperDepartment.SubDepartments, this)
            .Collection;

    #region Fields

    /// <summary>
    /// Soft references hold the collection wrappers that Positions and SubDepartments rebuild
    /// through EnsureCollectionMember.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<IPosition>> _positionsMember;
    private SoftReference<ICollectionWrappingMember<IDepartment>> _subDepartmentsMember;
    #endregion

    #region Members

    public Guid Id => WrapperDepartment.Id;

    public Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartment WrapperDepartment { get; }
    #endregion
    #endregion

    #region ISecurityElement

    public Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityElement WrapperSecurityElement => WrapperDepartment;

    #endregion

    #region IAbleToHaveDescription

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperDepartment;

    #endregion

    #region ICodeableApiObject
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperDepartment;
    #endregion

    #region IAbleToHaveExternalId

    public Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId WrapperAbleToHaveExternalId => WrapperDepartment;

    #endregion

    #region IAbleToHaveChangeableName

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperDepartment;

    #endregion

    #region IAbleToHaveName

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperDepartment;

    #endregion

    #region IDeleteableApiObject

    /// <summary>
    /// Uses an as cast, so this is null when the wrapped department is not an IDeleteable.
    /// </summary>
    public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperDepartment as Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable;

    #endregion

    #region IDepartmentOwner
    public Welletec.Polynom.Wrapper.Security.Extensions.Model.IDepartmentOwner WrapperDepartmentOwner => WrapperDepartment;

    #endregion

    #region Overrides of BaseClass

    /// <summary>
    /// False when the wrapped department is null or no longer alive.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperDepartment?.IsAlive ?? false;

    /// <summary>
    /// The base implementation runs first, then the wrapped department's own SignAllDerived, which
    /// is skipped if it is null.
    /// </summary>
    public override void WrapperSignAllDerived()
    {
        base.WrapperSignAllDerived();
        WrapperDepartment?.SignAllDerived();
    }
    #endregion

}
