/*
 * Adapts a wrapped catalog group to the API object model: the constructor stores the wrapper,
 * subscribes it and derives an identifier, and every property then reads from or writes to that
 * one wrapper. The Name and Description setters skip unchanged values and hand real changes to
 * Logger when one is attached; otherwise they write directly. GetPath walks from the group up
 * through its parent nodes and catalog, turns each wrapper into an API object through
 * Registry.Factory, and returns the chain root first.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal abstract class BaseGroup : ApiObject, IBaseGroup
{
    /// <summary>
    /// Optional; when null, the Name and Description setters write to the wrapper themselves
    /// instead of passing the edit through it.
    /// </summary>
    public IBaseGroupLogger Logger;

    public BaseGroup(Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup wrapperBaseGroup,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper)
        : base(subscriptionsManager, objectIdMapper, registry)
    {
        // Must be assigned before the next two steps, which both read WrapperBaseGroup.
        WrapperBaseGroup = wrapperBaseGroup;
        MainPropertySubscriber.SubscribeTo(WrapperBaseGroup, new(SubscriptionPriority.High));

        // Identifier is assigned only when ObjectType has a member with exactly this name;
        // otherwise this constructor leaves it untouched.
        if (Enum.TryParse("BaseGroup", out ObjectType identifierObjectType))
            Identifier = new ApiObjectIdentifier(identifierObjectType, WrapperBaseGroup.ObjectId);
    }

    public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperBaseGroup.StorageType);
    public override bool WrapperWriteAccess => WrapperBaseGroup.WriteAccess;
    /// <summary>
    /// Null by default, so the group exposes no item collection unless a subclass overrides this.
    /// </summary>
    public virtual Func<Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject>>? WrapperItems => null;

    public string Name
    {
        get => WrapperBaseGroup.Name;
        set
        {
            var currentValue = Name;
            var newValue = value;

            // Equal values cause no write and no logger call.
            if (currentValue != newValue)
            {
                if (Logger != null)
                {
                    // The assignment is handed over as a lambda, together with the wrapper, the
                    // Name resource label and both values; this branch does not write the wrapper
                    // itself.
                    Logger.LogPropertyEditing(
                        (wrapperBaseGroup, _, newValue) => wrapperBaseGroup.Name = newValue,
                        WrapperBaseGroup,
                        StringResources.Name,
                        currentValue,
                        newValue);
                }
                else
                {
                    WrapperBaseGroup.Name = newValue;
                }
            }
        }
    }

    [GenerationOptions(GenerationOptions.IsRtf)]
    public string Description
    {
        get => WrapperBaseGroup.Description;
        set
        {
            var currentValue = Description;
            var newValue = value;
            if (currentValue != newValue)
            {
                if (Logger != null)
                {
                    // Uses a different logger method than Name does, but passes the same
                    // lambda-based assignment, the wrapper, the label and the old and new values.
                    Logger.LogPropertyEditingWithoutValues(
                        (catalogNode, _, newValue) => catalogNode.Description = newValue,
                        WrapperBaseGroup,
                        StringResources.Description,
                        currentValue,
                        newValue);
                }
                else
                {
                    WrapperBaseGroup.Description = newValue;
                }
            }
        }
    }

    public IReadOnlyList<IApiObject> GetPath()
    {
        // The group itself goes first; after the final Reverse it ends up last.
        var result = new List<IApiObject> { (IApiObject)Registry.Factory.Create(WrapperBaseGroup) };
        result.AddRange(WrapperBaseGroup.AllParentNodes.Select(g =>
            (IApiObject)Registry.Factory.Create(g)));

        var catalog = WrapperBaseGroup.BaseCatalog;
        result.Add((IApiObject)Registry.Factory.Create(catalog));

        // Only these three catalog kinds add a reference entry; any other catalog stays the
        // outermost element.
        switch (catalog)
        {
            case Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.ICatalog catalogReference:
                result.Add(Registry.Factory.CreateReference(catalogReference.Reference));
                break;
            case Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IDocumentCatalog documentCatalog:
                result.Add(Registry.Factory.CreateReference(documentCatalog.Reference));
                break;
            case Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints.IViewpointCatalog viewpointCatalog:
                result.Add(Registry.Factory.CreateReference(viewpointCatalog.Reference));
                break;
        }

        // Example: group G with parent nodes P1 and P2 in a standard-reference catalog C with
        // reference R is built as G, P1, P2, C, R and returned as R, C, P2, P1, G.
        result.Reverse();
        return result;
    }

    public IAsyncOperation<ITable> CreateTableAsync()
    {
        return Registry.AsyncOperationRegistry.CreateTableAsyncOperation(this);
    }

    public string GetDefaultLocation()
    {
        // The cast throws InvalidCastException if the wrapper does not implement
        // ILocateableApiObject; the location is turned into text with a resolver built from the
        // properties model registry.
        return ((Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject)WrapperBaseGroup).LocationableObjectInfo.DefaultLocation
            .ToString(new Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.CoreObjectInfoResolver(Registry.PropertiesModelRegistry));
    }

    public Guid Id => WrapperBaseGroup.Id;

    [MetaMemberType(MemberTypes.Role)]
    public IBaseGroup? BaseParentGroup =>
        Registry.Factory.Create(WrapperBaseGroup.BaseParentGroup) as IBaseGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup WrapperBaseGroup { get; }

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject =>
        (Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject)WrapperBaseGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperBaseGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperBaseGroup;

    public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperBaseGroup;

    /// <summary>
    /// A missing wrapper counts as not alive.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperBaseGroup?.IsAlive ?? false;

    public override void WrapperSignAllDerived()
    {
        // Base bookkeeping runs first, then the wrapper's own; a null wrapper is skipped.
        base.WrapperSignAllDerived();
        WrapperBaseGroup?.SignAllDerived();
    }
}
