/*
 * Abstract base wrapper that exposes a row property definition from the properties model through
 * the FullMdm IRowPropertyDefinition interface. The constructor hands the wrapped definition to
 * the PropertyDefinition base, keeps its own typed reference and subscribes it. It then sets
 * Identifier from the ObjectType member named after this class and the wrapped ObjectId. Items is
 * created lazily through the registry factory and cached. The many Wrapper* properties all return
 * that same wrapped definition, each typed as a different model interface. Liveness and
 * derived-value signing are forwarded to the wrapped definition after the base class is handled.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using System.ComponentModel;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Exceptions;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using IBaseGroupMember = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupMember;
using ICodeableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ICodeableApiObject;
using IDeleteableApiObject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject;
using IPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinition;
using IRowPropertyDefinition = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinition;
using IRowPropertyDefinitionItem = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IRowPropertyDefinitionItem;

/// <summary>
/// <inheritdoc cref="Class"/>
/// Implements interface IRowPropertyDefinition.
/// </summary>
// ReSharper disable once RedundantNameQualifier
[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract class RowPropertyDefinition : PropertyDefinition, IRowPropertyDefinition
{
    /// <summary>
    /// Cache for the Items collection member: null until Items is first read, then created once
    /// through the registry factory and reused by every later read.
    /// </summary>
    private ICollectionWrappingMember<IRowPropertyDefinitionItem>? _itemsMember;

    /// <summary>
    /// <inheritdoc cref="RowPropertyDefinition"/>
    /// </summary>
    /// <param name="wrapperRowPropertyDefinition">Related <see cref="Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition" /></param>
    /// <param name="registry"><inheritdoc cref="ApiEntity" path="param[@name='registry']" /></param>
    /// <param name="subscriptionsManager"><inheritdoc cref="ApiEntity" path="param[@name='subscriptionsManager']" /></param>
    /// <param name="objectIdMapper"><inheritdoc cref="ApiEntity" path="param[@name='objectIdMapper']" /></param>
    public RowPropertyDefinition(
        Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition wrapperRowPropertyDefinition,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(
            wrapperRowPropertyDefinition,
            registry,
            subscriptionsManager,
            objectIdMapper)
    {
        // Kept as the row-specific type so row members such as Items can be reached; it must be
        // set before the subscription and identifier lines, which both read it.
        this.WrapperRowPropertyDefinition = wrapperRowPropertyDefinition;

        // Subscribes the same wrapped object the base constructor already received, passing a
        // fresh SubscriptionInfo.
        MainPropertySubscriber.SubscribeTo(this.WrapperRowPropertyDefinition, new SubscriptionInfo());
        // nameof fixes the text to "RowPropertyDefinition" regardless of which subclass is
        // constructed. Every derived instance therefore gets this ObjectType here, provided the
        // case-sensitive parse finds a member with exactly that name. Otherwise Identifier is not
        // assigned by this constructor.
        if (Enum.TryParse<Enums.ObjectType>(nameof(RowPropertyDefinition), out var enumValue))
        {
            // Combines the parsed type with the wrapped definition's ObjectId. The id comes from
            // the wrapped object, not from this wrapper.
            this.Identifier = new ApiObjectIdentifier(enumValue, this.WrapperRowPropertyDefinition.ObjectId);
        }
    }

    /// <summary>
    /// <inheritdoc cref="WrapperStorageType" />.
    /// </summary>
    public override Enums.ObjectStorageType WrapperStorageType =>
        EnumConverter.ToObjectStorageType(this.WrapperRowPropertyDefinition.StorageType);

    /// <summary>
    /// <inheritdoc cref="WrapperWriteAccess" />.
    /// </summary>
    public override bool WrapperWriteAccess => this.WrapperRowPropertyDefinition.WriteAccess;

    /// <summary>
    /// <inheritdoc cref="WrapperRowPropertyDefinition" path="/interface/member[@name='Items']/summary" />
    /// </summary>
    public IModelCollection<IRowPropertyDefinitionItem> Items =>
        (this._itemsMember ??= this.Registry.Factory.CreateCollectionMember(this.WrapperRowPropertyDefinition.Items, this, nameof(this.Items))).Collection;

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Properties.Extensions.Model.BaseProperties.RowProperties.IRowPropertyDefinition WrapperRowPropertyDefinition { get; }

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition =>
        this.WrapperRowPropertyDefinition;

    #region IDeleteable Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => this.WrapperRowPropertyDefinition;
    #endregion

    #region ICodeableApiObject Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => this.WrapperRowPropertyDefinition;
    #endregion

    #region IAbsoluteCodeableObject Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => this.WrapperRowPropertyDefinition;
    #endregion

    #region IBaseGroupMember Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => this.WrapperRowPropertyDefinition;
    #endregion

    #region IPropertyQualifier Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => this.WrapperRowPropertyDefinition;
    #endregion

    #region IAbleToHaveChangeableName Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => this.WrapperRowPropertyDefinition;
    #endregion

    #region IAbleToHaveName Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => this.WrapperRowPropertyDefinition;
    #endregion

    #region IAbleToHaveDescription Members

    /// <inheritdoc cref="WrapperRowPropertyDefinition" />
    public Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => this.WrapperRowPropertyDefinition;
    #endregion

    /// <summary>
    /// <inheritdoc cref="WrapperIsAlive" />
    /// </summary>
    public override bool WrapperIsAlive() => this.WrapperRowPropertyDefinition?.IsAlive ?? false;

    /// <summary>
    /// <inheritdoc cref="WrapperSignAllDerived" />
    /// </summary>
    public override void WrapperSignAllDerived()
    {
        // Order matters for callers that expect the base part signed first. The wrapped
        // definition's SignAllDerived is skipped if WrapperRowPropertyDefinition is null.
        base.WrapperSignAllDerived();
        this.WrapperRowPropertyDefinition?.SignAllDerived();
    }
}
