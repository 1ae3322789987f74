/*
 * Specialises the property definition adapter for binary properties. The wrapped definition goes
 * to the base constructor and is also kept under its binary type, and the Wrapper* members expose
 * that same instance through the narrower interfaces it implements. It always asks for value-hash
 * information and extends the alive check and derived-signing to the binary wrapper.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class BinaryPropertyDefinition : PropertyDefinition, IBinaryPropertyDefinition
{
    public BinaryPropertyDefinition(Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition wrapperBinaryPropertyDefinition,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper) : base(wrapperBinaryPropertyDefinition, registry, subscriptionsManager, objectIdMapper)
    {
        // This constructor body runs after the base constructor, so the subscription and
        // Identifier set here are applied after any that the base made.
        WrapperBinaryPropertyDefinition = wrapperBinaryPropertyDefinition;
        MainPropertySubscriber.SubscribeTo(WrapperBinaryPropertyDefinition, new(SubscriptionPriority.High));

        // If ObjectType lacks a member named BinaryPropertyDefinition, the Identifier assignment
        // is skipped.
        if (Enum.TryParse("BinaryPropertyDefinition", out ObjectType identifierObjectType))
            Identifier = new ApiObjectIdentifier(identifierObjectType, WrapperBinaryPropertyDefinition.ObjectId);
    }

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperBinaryPropertyDefinition.StorageType);
    public override bool WrapperWriteAccess => WrapperBinaryPropertyDefinition.WriteAccess;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties.IBinaryPropertyDefinition WrapperBinaryPropertyDefinition { get; }

    /// <summary>
    /// Each of these views returns the same wrapped object as WrapperBinaryPropertyDefinition,
    /// typed as one of its interfaces.
    /// </summary>
    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition WrapperPropertyDefinition => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject WrapperCodeableApiObject => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject WrapperAbsoluteCodeableApiObject => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupMember WrapperBaseGroupMember => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyQualifier WrapperPropertyQualifier => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperBinaryPropertyDefinition;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperBinaryPropertyDefinition;

    #region объявленные в базовом классе методы

    /// <summary>
    /// Основной метод выясняющий, требуется ли для данного значения доп инф. при Hash Compare
    /// </summary>
    public override bool UseValueHash()
    {
        // Unconditional, with no per-value check.
        return true;
    }

    /// <summary>
    /// False when the wrapper is null.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperBinaryPropertyDefinition?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // PropertyDefinition's override runs first, then SignAllDerived is called on the binary
        // wrapper; a null wrapper is skipped.
        base.WrapperSignAllDerived();
        WrapperBinaryPropertyDefinition?.SignAllDerived();
    }
    #endregion
}
