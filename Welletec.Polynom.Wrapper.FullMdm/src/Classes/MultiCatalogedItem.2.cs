/*
 * Adapts a wrapper-model multi-cataloged item to the FullMdm API. Most members forward to the
 * wrapped object, and any wrapper object that comes back is turned into an API object by
 * Registry.Factory.Create, usually followed by an `as` cast that gives null on a type mismatch.
 * The constructor stores the wrapped item, subscribes to it, and sets Identifier. Collection
 * properties build their wrapping member on first access and cache it, except Properties. Contract
 * realization, formula evaluation and dynamic properties go through
 * Registry.PropertyOwnerBehavior, and link trees through Registry.TreeRegistry.
 */
#pragma warning disable CS0108

using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using CommonModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using SecurityModel = Welletec.Polynom.Wrapper.Security.Extensions.Model;
using WrapperModel = Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal class MultiCatalogedItem : ApiObject, IMultiCatalogedItem
{
  #region Constructor and core stuff

  /// <summary>
  /// WrapperMultiCatalogedItem must be assigned first, because the subscription and the Identifier
  /// both read it.
  /// </summary>
  public MultiCatalogedItem(WrapperModel.Catalogization.IMultiCatalogedItem wrapperMultiCatalogedItem, 
                            IFullMdmRegistry registry, 
                            ISubscriptionsManager subscriptionsManager, 
                            IObjectIdMapper objectIdMapper)
    : base(subscriptionsManager, objectIdMapper, registry)
  {
    WrapperMultiCatalogedItem = wrapperMultiCatalogedItem;
    // Subscribes the main property subscriber to the wrapped item at low priority in immediate
    // mode.
    MainPropertySubscriber.SubscribeTo(WrapperMultiCatalogedItem, new(SubscriptionPriority.Low), SubscriptionMode.Immediate);
    // Parses the string "MultiCatalogedItem" as an ObjectType. If the enum has no member with that
    // name, TryParse returns false and Identifier is left unset without throwing.
    if (Enum.TryParse(nameof(MultiCatalogedItem), out ObjectType objectType))
      Identifier = new(objectType, WrapperMultiCatalogedItem.ObjectId);
  }

  public override ObjectStorageType WrapperStorageType => WrapperMultiCatalogedItem.StorageType.ToObjectStorageType();
  public override bool WrapperWriteAccess => WrapperMultiCatalogedItem.WriteAccess;

  #endregion

  #region IPropertyOwner delegation

  /// <summary>
  /// Direct enum cast, so the wrapper's protection values must match the numeric values of
  /// Protection.
  /// </summary>
  public Protection GetProtection() => (Protection)WrapperMultiCatalogedItem.GetProtection();

  /// <summary>
  /// contextGroup is ignored. The call goes to the options-only overload, so each call builds a
  /// fresh collection.
  /// </summary>
  public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options = PropertyCollectionOptions.Default)
  {
    return GetProperties(options);
  }

  public IImagePropertyValue? TileImage
  {
    get
    {
      var tileImageProp = WrapperMultiCatalogedItem.TileImage;
      // When the wrapped item has no tile image, null is passed to the factory. The result is null
      // unless the factory yields an IImagePropertyValue.
      return Registry.Factory.Create(tileImageProp?.Value) as IImagePropertyValue;
    }
  }


  #endregion

  #region Properties delagation

  /// <summary>
  /// On first read, `??=` creates a collection member bound to the wrapped collection, this owner
  /// and the property name, and later reads reuse it. The cast to the base member interface is what
  /// exposes Collection. The next five properties follow the same pattern.
  /// </summary>
  public IModelCollection<IContract> AllContracts => ((IBaseCollectionWrappingMember<IContract>)(_allContractsMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Contracts.IContract, Interfaces.IContract>(WrapperMultiCatalogedItem.AllContracts, this, nameof(AllContracts)))).Collection;
  private ICollectionWrappingMember<IContract> _allContractsMember;

  public IModelCollection<IConcept> AutoAppointedConcepts => ((IBaseCollectionWrappingMember<IConcept>)(_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Concepts.IConcept, IConcept>(WrapperMultiCatalogedItem.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts)))).Collection;
  private ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;

  public IModelCollection<IConcept> InheritedConcepts => ((IBaseCollectionWrappingMember<IConcept>)(_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Concepts.IConcept, IConcept>(WrapperMultiCatalogedItem.InheritedConcepts, this, nameof(InheritedConcepts)))).Collection;
  private ICollectionWrappingMember<IConcept> _inheritedConceptsMember;

  public IModelCollection<ILink> Links => ((IBaseCollectionWrappingMember<ILink>)(_linksMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Links.ILink, FullMdm.Interfaces.ILink>(WrapperMultiCatalogedItem.Links, this, nameof(Links)))).Collection;
  private ICollectionWrappingMember<ILink> _linksMember;

  public IModelCollection<IContract> RealizedContracts => ((IBaseCollectionWrappingMember<IContract>)(_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Contracts.IContract, IContract>(WrapperMultiCatalogedItem.RealizedContracts, this, nameof(RealizedContracts)))).Collection;
  private ICollectionWrappingMember<IContract> _realizedContractsMember;

  public IModelCollection<IPropertyOwnerScope> Scopes => ((IBaseCollectionWrappingMember<IPropertyOwnerScope>)(_scopesMember ??= Registry.Factory.CreateCollectionMember<WrapperModel.Scopes.IOwnerScope, IPropertyOwnerScope>(WrapperMultiCatalogedItem.Scopes, this, nameof(Scopes)))).Collection;
  private ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

  /// <summary>
  /// Unlike the cached collections above, no field is kept here. Every read calls
  /// Registry.CreateCollectionWrappingMember, so any reuse depends on the registry.
  /// </summary>
  public IModelCollection<IProperty> Properties => ((IBaseCollectionWrappingMember<IProperty>)Registry.CreateCollectionWrappingMember<WrapperModel.Ownership.OwnerProperties.IProperty, IProperty>(WrapperMultiCatalogedItem.Properties, this, nameof(Properties))).Collection;

  #endregion

  #region MultiCatalogedItem implementations

  /// <summary>
  /// Role members convert the wrapped item's related object and give null if the created object is
  /// not of the expected interface.
  /// </summary>
  [MetaMemberType(MemberTypes.Role)]
  public IGroupPropertyOwner? GroupPropertyOwner => Registry.Factory.Create(WrapperMultiCatalogedItem.GroupPropertyOwner) as IGroupPropertyOwner;

  [MetaMemberType(MemberTypes.Role)]
  public IMultiGroup? MultiGroup => Registry.Factory.Create(WrapperMultiCatalogedItem.MultiGroup) as IMultiGroup;

  #endregion

  #region MultiCatalogedItem generated delagation

  public string Name => WrapperMultiCatalogedItem.Name;
  public bool IsInFavorites => WrapperMultiCatalogedItem.IsInFavorites;
  public Guid Id => WrapperMultiCatalogedItem.Id;
  public WrapperModel.Catalogization.IMultiCatalogedItem WrapperMultiCatalogedItem { get; }
  /// <summary>
  /// These views return the same wrapped instance typed as each interface it implements. Evaluate
  /// uses WrapperPropertyOwner and CreateLinkableEndsTree uses WrapperLinkable.
  /// </summary>
  public WrapperModel.Links.ILinkable WrapperLinkable => WrapperMultiCatalogedItem;
  public CommonModel.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperMultiCatalogedItem;
  public WrapperModel.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite => WrapperMultiCatalogedItem;
  public CommonModel.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperMultiCatalogedItem;
  public SecurityModel.Recent.IAbleToBeRecent WrapperAbleToBeRecent => WrapperMultiCatalogedItem;
  public WrapperModel.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperMultiCatalogedItem;
  public WrapperModel.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperMultiCatalogedItem;
  /// <summary>
  /// A null argument is passed to the wrapper as null through `?.` rather than throwing here. The
  /// same applies to the forwarding methods below.
  /// </summary>
  public ILinkInstance? GetLinkInstance(ILink link) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetLinkInstance(link?.WrapperLink)) as ILinkInstance;
  public Interfaces.ILink? GetLink(ILinkDefinitionEnd linkDefinitionEnd) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetLink(linkDefinitionEnd?.WrapperLinkDefinitionEnd)) as Interfaces.ILink;
  public void MoveTo(IFavoritesStructureItem targetStructureItem) => WrapperMultiCatalogedItem.MoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
  public bool CanMoveTo(IFavoritesStructureItem targetStructureItem) => WrapperMultiCatalogedItem.CanMoveTo(targetStructureItem?.WrapperFavoritesStructureItem);
  public string GetDefaultLocation() => WrapperMultiCatalogedItem.GetDefaultLocation();
  public bool CanRealizeContract(IContract contract) => WrapperMultiCatalogedItem.CanRealizeContract(contract?.WrapperContract);
  public bool CanDerealizeContract(IContract contract) => WrapperMultiCatalogedItem.CanDerealizeContract(contract?.WrapperContract);
  public bool Realizes(IContract contract) => WrapperMultiCatalogedItem.Realizes(contract?.WrapperContract);

  /// <summary>
  /// Converts the API options to wrapper options, then fills a new ModelCollection tied to the
  /// SubscriptionsManager. Each call returns a separate collection built from the current wrapper
  /// result.
  /// </summary>
  public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
  {
    var properties = WrapperMultiCatalogedItem.GetProperties(options.FromPropertyCollectionOptions());
    var collection = new ModelCollection<IProperty>(SubscriptionsManager);
    // This is a direct cast rather than `as`, so a created object that is not an IProperty throws
    // InvalidCastException instead of adding null.
    collection.Assign(properties.Select(item => (Interfaces.IProperty)Registry.Factory.Create(item)));
    return collection;
  }

  public IPropertyValue? GetPropertyValue(string propDefCode) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetPropertyValue(propDefCode)) as IPropertyValue;
  /// <summary>
  /// contract is optional. A null contract is forwarded to the wrapper as null.
  /// </summary>
  public IProperty? GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents)) as IProperty;
  public IProperty? GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents)) as IProperty;
  public IContractRealization? GetContractRealization(IContract contract) => Registry.Factory.Create(WrapperMultiCatalogedItem.GetContractRealization(contract?.WrapperContract)) as IContractRealization;

  /// <summary>
  /// A null wrapped item reports not alive instead of throwing.
  /// </summary>
  public override bool WrapperIsAlive()
  {
    return WrapperMultiCatalogedItem?.IsAlive ?? false;
  }

  /// <summary>
  /// Runs the base class marking first, then marks the wrapped item if there is one.
  /// </summary>
  public override void WrapperSignAllDerived()
  {
    base.WrapperSignAllDerived();
    WrapperMultiCatalogedItem?.SignAllDerived();
  }

  #endregion generated delagation

  #region IAbleToHaveScopes generated members

  /// <summary>
  /// The property definition does the work, with this item as owner.
  /// </summary>
  [GenerationOptions(GenerationOptions.UseServerRealization)]
  public IPropertyValue? AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data) => definition.AssignPropertyValue(this, contract, data);

  /// <summary>
  /// Formula evaluation runs on the wrapped item seen as a property owner, with null as the second
  /// argument.
  /// </summary>
  public void Evaluate() => Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null);

  /// <summary>
  /// Builds the wrapper tree over the linkable view, then wraps it as an API tree. A null
  /// showMultiplicities is passed through unchanged.
  /// </summary>
  public ILinkableEndsTree CreateLinkableEndsTree(LinkDefClassificationTreeOptions options = LinkDefClassificationTreeOptions.None, ISet<LinkEndMultiplicity> showMultiplicities = null)
  {
    var tree = Registry.TreeRegistry.CreateLinkableEndsTree(WrapperLinkable, options, showMultiplicities);
    return Registry.Factory.CreateLinkableEndsTree(tree);
  }

  /// <summary>
  /// The check is done by the property definition for this owner and contract.
  /// </summary>
  public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
  {
    return definition.IsValueValidByUniqueness(this, contract, valueData);
  }

  /// <summary>
  /// Requires the concrete PropertyDefinition class, so any other IPropertyDefinition throws
  /// InvalidCastException. The new value starts from the definition's default proxy.
  /// </summary>
  public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
  {
    var propertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();

    // A definition with no default measure unit yields null here, and null is passed on. The out
    // result of the assignment is discarded.
    var defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
    ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperMultiCatalogedItem, propertyDefinition.WrapperPropertyDefinition,
                                                                 propertyValueProxy, defaultMeasureUnit, out _);
  }

  /// <summary>
  /// Definitions are processed in order. If one throws, the ones before it stay created. A null
  /// sequence throws when enumerated.
  /// </summary>
  public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
  {
    foreach (var propertyDefinition in propertyDefinitions)
      CreateOwnProperty(propertyDefinition);
  }

  /// <summary>
  /// Same concrete PropertyDefinition cast as CreateOwnProperty. The boolean result comes from the
  /// definition.
  /// </summary>
  public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
  {
    return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperMultiCatalogedItem);
  }

  /// <summary>
  /// Builds the tree over the wrapped item itself, then wraps it through the factory.
  /// </summary>
  public IElementLinksTree CreateLinksTree(ElementLinksTreeOptions options = ElementLinksTreeOptions.None)
  {
    var tree = Registry.TreeRegistry.CreateElementLinksTree(WrapperMultiCatalogedItem, options);
    return Registry.Factory.CreateElementLinksTree(tree);
  }

  #endregion

  #region IOwnerCanRealizeContract generated members

  /// <summary>
  /// Passes the API contract, not its wrapper, to the behavior. The realization it returns is
  /// converted, and the result is null if it is not an IContractRealization.
  /// </summary>
  public IContractRealization? RealizeContract(IContract contract)
  {
    var targetItem = Registry.PropertyOwnerBehavior.RealizeContract(WrapperMultiCatalogedItem, contract);
    return Registry.Factory.Create(targetItem) as IContractRealization;
  }

  /// <summary>
  /// The outcome is decided entirely by PropertyOwnerBehavior for the wrapped item.
  /// </summary>
  public bool DerealizeContract(IContract contract)
  {
    return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperMultiCatalogedItem, contract);
  }

  /// <summary>
  /// Hands the property source straight to PropertyOwnerBehavior for the wrapped item.
  /// </summary>
  public void AddDynamicProperty(IContractPropertySource contractPropertySource)
  {
    Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperMultiCatalogedItem, contractPropertySource);
  }

  #endregion

  #region Linkable

  /// <summary>
  /// Null unless the factory result for the wrapped item's linked element is an IElement.
  /// </summary>
  public IElement? LinkedElement => Registry.Factory.Create(WrapperMultiCatalogedItem.LinkedElement) as Interfaces.IElement;

  #endregion

  #region IBaseCatalogedItem

  /// <summary>
  /// Null unless the factory result for the wrapped item's owner group is an IGroup.
  /// </summary>
  public IGroup? OwnerGroup => Registry.Factory.Create(WrapperMultiCatalogedItem.OwnerGroup) as IGroup;

  #endregion

}
