/*
 * Abstract wrapper for one item of a row property definition, exposed through the FullMdm
 * IRowPropertyDefinitionItem interface. It derives directly from ApiObject, passing only the
 * subscription manager, id mapper and registry, and keeps the wrapped item itself. Construction
 * subscribes the item and sets Identifier from the ObjectType member named after this class.
 * Position, Id, Delete, storage type and write access read or write straight through to the
 * wrapped item with no event logging.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using IDeleteableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject;
using IRowPropertyDefinitionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinitionItem;

/// <summary>
/// <inheritdoc cref="Class"/>
/// Implements interface IRowPropertyDefinitionItem.
/// </summary>
// ReSharper disable once RedundantNameQualifier
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract class RowPropertyDefinitionItem : ApiObject, IRowPropertyDefinitionItem
{
    /// <summary>
    /// <inheritdoc cref="RowPropertyDefinitionItem"/>
    /// </summary>
    /// <param name="wrapperRowPropertyDefinitionItem">Related <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem" /></param>
    /// <param name="registry"><inheritdoc cref="ApiEntity" path="param[@name='registry']" /></param>
    /// <param name="subscriptionsManager"><inheritdoc cref="ApiEntity" path="param[@name='subscriptionsManager']" /></param>
    /// <param name="objectIdMapper"><inheritdoc cref="ApiEntity" path="param[@name='objectIdMapper']" /></param>
    public RowPropertyDefinitionItem(
        Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem wrapperRowPropertyDefinitionItem,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry: registry)
    {
        // Must precede the next two lines, which read the wrapped item; the ApiObject base never
        // receives it.
        this.WrapperRowPropertyDefinitionItem = wrapperRowPropertyDefinitionItem;

        // Registers the wrapped item with the main subscriber using a new SubscriptionInfo, the
        // same step the other wrappers take for their objects.
        MainPropertySubscriber.SubscribeTo(this.WrapperRowPropertyDefinitionItem, new SubscriptionInfo());
        // Uses the fixed text "RowPropertyDefinitionItem" for every subclass. A failed
        // case-sensitive parse leaves Identifier unassigned here.
        if (Enum.TryParse<Enums.ObjectType>(nameof(RowPropertyDefinitionItem), out var enumValue))
        {
            this.Identifier = new ApiObjectIdentifier(enumValue, this.WrapperRowPropertyDefinitionItem.ObjectId);
        }
    }

    /// <summary>
    /// <inheritdoc cref="WrapperStorageType" />.
    /// </summary>
    public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(this.WrapperRowPropertyDefinitionItem.StorageType);

    /// <summary>
    /// <inheritdoc cref="WrapperWriteAccess" />.
    /// </summary>
    public override bool WrapperWriteAccess => this.WrapperRowPropertyDefinitionItem.WriteAccess;

    #region IDeleteable Members

    /// <inheritdoc path="/interface/member[@name='Delete']/summary" />
    /// <exception cref="FullMdmLockException">
    /// <inheritdoc cref="DocInfo.FullMdmInternalException" />
    /// <inheritdoc cref="DocInfo.FullMdmLockException" />
    /// </exception>
    public virtual void Delete() => this.WrapperRowPropertyDefinitionItem.Delete();
    #endregion

    /// <inheritdoc cref="WrapperRowPropertyDefinitionItem" path="/interface/member[@name='Position']/summary" />
    [MetaMemberType(MemberTypes.DerivedAttribute)]
    public int Position
    {
        // Both accessors pass straight through with no equality check or logger. Setting Position
        // to 3 when it is already 3 still writes 3 to the wrapped item.
        get => this.WrapperRowPropertyDefinitionItem.Position;
        set => this.WrapperRowPropertyDefinitionItem.Position = value;
    }

    /// <inheritdoc cref="WrapperRowPropertyDefinitionItem" path="/interface/member[@name='Id']/summary" />
    public Guid Id => this.WrapperRowPropertyDefinitionItem.Id;

    /// <inheritdoc cref="WrapperRowPropertyDefinitionItem" />
    public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinitionItem WrapperRowPropertyDefinitionItem { get; }

    /// <inheritdoc cref="WrapperRowPropertyDefinitionItem" />
    public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => this.WrapperRowPropertyDefinitionItem;

    /// <summary>
    /// <inheritdoc cref="WrapperIsAlive" />
    /// </summary>
    public override bool WrapperIsAlive() => this.WrapperRowPropertyDefinitionItem?.IsAlive ?? false;

    /// <summary>
    /// <inheritdoc cref="WrapperSignAllDerived" />
    /// </summary>
    public override void WrapperSignAllDerived()
    {
        // Base signing runs first, then the wrapped item's. The null-conditional call skips the
        // second step when no item is wrapped.
        base.WrapperSignAllDerived();
        this.WrapperRowPropertyDefinitionItem?.SignAllDerived();
    }
}
