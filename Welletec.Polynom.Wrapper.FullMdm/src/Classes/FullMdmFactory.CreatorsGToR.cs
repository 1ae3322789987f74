/*
 * Turns model objects from the property, link, measurement, notification, security and numerator
 * layers into this library's wrapper objects, with one public creator for each model type handled
 * here. Every creator has the same shape: it hands the incoming model object and a lambda that
 * builds the matching wrapper to Ensure, and returns whatever Ensure returns. Each wrapper built
 * here receives the factory's own _registry, _subscriptionsManager and ObjectIdMapper, so all
 * wrappers made by one factory instance share those three objects. The lambdas run only when
 * Ensure invokes them, so construction happens inside Ensure rather than at the call site.
 */
using System;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

public partial class FullMdmFactory : IFullMdmFactory, IWrappingFactory, IDisposable
{
    /// <summary>
    /// The fully qualified parameter type keeps the wrapped model IGroup apart from the unqualified
    /// IGroup this method returns; dropping the qualification would make the method accept the
    /// wrapper interface instead of the model one.
    /// </summary>
    public IGroup CreateGroup(Properties.Extensions.Model.StandardReferences.IGroup wrapperGroup) => Ensure(wrapperGroup, () =>new Group(wrapperGroup, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The lambda captures wrapperGroupRight itself, so the object Ensure receives and the object
    /// the new GroupRight wraps are the same reference.
    /// </summary>
    public IGroupRight CreateGroupRight(Properties.Extensions.Model.Catalogization.Security.IGroupRight wrapperGroupRight) => Ensure(wrapperGroupRight, () =>new GroupRight(wrapperGroupRight, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Group, GroupRight and GroupSecurity form a trio: the group comes from StandardReferences,
    /// while its right and security come from Catalogization.Security.
    /// </summary>
    public IGroupSecurity CreateGroupSecurity(Properties.Extensions.Model.Catalogization.Security.IGroupSecurity wrapperGroupSecurity) => Ensure(wrapperGroupSecurity, () =>new GroupSecurity(wrapperGroupSecurity, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Definition and value creators come in pairs here (Guid, Image, Integer, Optic); each pair
    /// takes its model types from one namespace and differs only in the wrapper class it builds.
    /// </summary>
    public IGuidPropertyDefinition CreateGuidPropertyDefinition(Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyDefinition wrapperGuidPropertyDefinition) => Ensure(wrapperGuidPropertyDefinition, () =>new GuidPropertyDefinition(wrapperGuidPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper));

    public IGuidPropertyValue CreateGuidPropertyValue(Properties.Extensions.Model.BaseProperties.GuidProperties.IGuidPropertyValue wrapperGuidPropertyValue) => Ensure(wrapperGuidPropertyValue, () =>new GuidPropertyValue(wrapperGuidPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// No creator adds a check of its own on its argument, so how a null
    /// wrapperHierarchicalTableSettings is handled depends on Ensure and on the
    /// HierarchicalTableSettings constructor.
    /// </summary>
    public IHierarchicalTableSettings CreateHierarchicalTableSettings(Properties.Extensions.Model.Ownership.Table.IHierarchicalTableSettings wrapperHierarchicalTableSettings) => Ensure(wrapperHierarchicalTableSettings, () =>new HierarchicalTableSettings(wrapperHierarchicalTableSettings, _registry, _subscriptionsManager, ObjectIdMapper));

    public IImagePropertyDefinition CreateImagePropertyDefinition(Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyDefinition wrapperImagePropertyDefinition) => Ensure(wrapperImagePropertyDefinition, () =>new ImagePropertyDefinition(wrapperImagePropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper));

    public IImagePropertyValue CreateImagePropertyValue(Properties.Extensions.Model.BaseProperties.ImageProperties.IImagePropertyValue wrapperImagePropertyValue) => Ensure(wrapperImagePropertyValue, () =>new ImagePropertyValue(wrapperImagePropertyValue, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The model interface sits two levels deeper, under NumericProperties.IntegerProperties, but
    /// the call to Ensure is built exactly as for the other property types.
    /// </summary>
    public IIntegerPropertyDefinition CreateIntegerPropertyDefinition(Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyDefinition wrapperIntegerPropertyDefinition) => Ensure(wrapperIntegerPropertyDefinition, () =>new IntegerPropertyDefinition(wrapperIntegerPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper));

    public IIntegerPropertyValue CreateIntegerPropertyValue(Properties.Extensions.Model.BaseProperties.NumericProperties.IntegerProperties.IIntegerPropertyValue wrapperIntegerPropertyValue) => Ensure(wrapperIntegerPropertyValue, () =>new IntegerPropertyValue(wrapperIntegerPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper));

    public IJoinPointsCount CreateJoinPointsCount(Properties.Extensions.Model.Links.IJoinPointsCount wrapperJoinPointsCount) => Ensure(wrapperJoinPointsCount, () =>new JoinPointsCount(wrapperJoinPointsCount, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Most creators from here to CreateLinkInstance take types from the Links model namespace,
    /// covering the link itself, the definition side (catalog, group, definition, end), the
    /// instance side and the join point count.
    /// </summary>
    public ILink CreateLink(Properties.Extensions.Model.Links.ILink wrapperLink) => Ensure(wrapperLink, () =>new Link(wrapperLink, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Unlike most creators, the parameter is the concrete LinkableEndsTree class from the TreeView
    /// namespace, not an interface, so callers must pass that class or a subclass of it; the
    /// LinkDef, Measure and PropDef classification trees below work the same way.
    /// </summary>
    public ILinkableEndsTree CreateLinkableEndsTree(Properties.Extensions.Model.Links.TreeView.LinkableEndsTree wrapperLinkableEndsTree) => Ensure(wrapperLinkableEndsTree, () =>new LinkableEndsTree(wrapperLinkableEndsTree, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkDefCatalog CreateLinkDefCatalog(Properties.Extensions.Model.Links.ILinkDefCatalog wrapperLinkDefCatalog) => Ensure(wrapperLinkDefCatalog, () =>new LinkDefCatalog(wrapperLinkDefCatalog, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkDefClassificationTree CreateLinkDefClassificationTree(Properties.Extensions.Model.Links.TreeView.LinkDefClassificationTree wrapperLinkDefClassificationTree) => Ensure(wrapperLinkDefClassificationTree, () =>new LinkDefClassificationTree(wrapperLinkDefClassificationTree, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkDefGroup CreateLinkDefGroup(Properties.Extensions.Model.Links.ILinkDefGroup wrapperLinkDefGroup) => Ensure(wrapperLinkDefGroup, () =>new LinkDefGroup(wrapperLinkDefGroup, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkDefinition CreateLinkDefinition(Properties.Extensions.Model.Links.ILinkDefinition wrapperLinkDefinition) => Ensure(wrapperLinkDefinition, () =>new LinkDefinition(wrapperLinkDefinition, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkDefinitionEnd CreateLinkDefinitionEnd(Properties.Extensions.Model.Links.ILinkDefinitionEnd wrapperLinkDefinitionEnd) => Ensure(wrapperLinkDefinitionEnd, () =>new LinkDefinitionEnd(wrapperLinkDefinitionEnd, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Sits among the link creators by name, but the type it wraps comes from the Formulas model
    /// namespace.
    /// </summary>
    public ILinkedPropertyInfo CreateLinkedPropertyInfo(Properties.Extensions.Model.Formulas.ILinkedPropertyInfo wrapperLinkedPropertyInfo) => Ensure(wrapperLinkedPropertyInfo, () =>new LinkedPropertyInfo(wrapperLinkedPropertyInfo, _registry, _subscriptionsManager, ObjectIdMapper));

    public ILinkInstance CreateLinkInstance(Properties.Extensions.Model.Links.ILinkInstance wrapperLinkInstance) => Ensure(wrapperLinkInstance, () =>new LinkInstance(wrapperLinkInstance, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Notification model types come from Notifications.Extensions.Model rather than the Properties
    /// layer; the wrapper still gets the same three shared factory objects.
    /// </summary>
    public IMailNotificationSystem CreateMailNotificationSystem(Notifications.Extensions.Model.IMailNotificationSystem wrapperMailNotificationSystem) => Ensure(wrapperMailNotificationSystem, () =>new MailNotificationSystem(wrapperMailNotificationSystem, _registry, _subscriptionsManager, ObjectIdMapper));

    public IMeasureClassificationTree CreateMeasureClassificationTree(Measurements.Extensions.Model.MeasureTreeView.MeasureClassificationTree wrapperMeasureClassificationTree) => Ensure(wrapperMeasureClassificationTree, () =>new MeasureClassificationTree(wrapperMeasureClassificationTree, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Entities and units are wrapped by separate creators, and each call hands Ensure its own
    /// lambda, so this method itself constructs only the MeasureEntity wrapper.
    /// </summary>
    public IMeasureEntity CreateMeasureEntity(Measurements.Extensions.Model.IMeasureEntity wrapperMeasureEntity) => Ensure(wrapperMeasureEntity, () =>new MeasureEntity(wrapperMeasureEntity, _registry, _subscriptionsManager, ObjectIdMapper));

    public IMeasureUnit CreateMeasureUnit(Measurements.Extensions.Model.IMeasureUnit wrapperMeasureUnit) => Ensure(wrapperMeasureUnit, () =>new MeasureUnit(wrapperMeasureUnit, _registry, _subscriptionsManager, ObjectIdMapper));

    public IMultiCatalogedItem CreateMultiCatalogedItem(Properties.Extensions.Model.Catalogization.IMultiCatalogedItem wrapperMultiCatalogedItem) => Ensure(wrapperMultiCatalogedItem, () =>new MultiCatalogedItem(wrapperMultiCatalogedItem, _registry, _subscriptionsManager, ObjectIdMapper));

    public IMultiGroup CreateMultiGroup(Properties.Extensions.Model.Catalogization.IMultiGroup wrapperMultiGroup) => Ensure(wrapperMultiGroup, () =>new MultiGroup(wrapperMultiGroup, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The model type is itself named a wrapper, but here it is the wrapped object, and the
    /// returned INestedContractPropertySourceWrapper is this library's object built around it.
    /// </summary>
    public INestedContractPropertySourceWrapper CreateNestedContractPropertySourceWrapper(Properties.Extensions.Model.Contracts.INestedContractPropertySourceWrapper wrapperNestedContractPropertySourceWrapper) => Ensure(wrapperNestedContractPropertySourceWrapper, () =>new NestedContractPropertySourceWrapper(wrapperNestedContractPropertySourceWrapper, _registry, _subscriptionsManager, ObjectIdMapper));

    public INotificationSystem CreateNotificationSystem(Notifications.Extensions.Model.INotificationSystem wrapperNotificationSystem) => Ensure(wrapperNotificationSystem, () =>new NotificationSystem(wrapperNotificationSystem, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The toast message comes from the same notifications namespace as the two notification
    /// systems, so it is handled the same way despite its place between them and the numerator.
    /// </summary>
    public IToastMessage CreateToastMessage(Notifications.Extensions.Model.IToastMessage wrapperToastMessage) => Ensure(wrapperToastMessage, () =>new ToastMessage(wrapperToastMessage, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Numerators come from the Common model layer; no other creator in this group takes a type
    /// from it.
    /// </summary>
    public INumerator CreateNumerator(Common.Extensions.Model.Numerators.INumerator wrapperNumerator) => Ensure(wrapperNumerator, () =>new Numerator(wrapperNumerator, _registry, _subscriptionsManager, ObjectIdMapper));

    public IOpticPropertyDefinition CreateOpticPropertyDefinition(Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyDefinition wrapperOpticPropertyDefinition) => Ensure(wrapperOpticPropertyDefinition, () =>new OpticPropertyDefinition(wrapperOpticPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper));

    public IOpticPropertyValue CreateOpticPropertyValue(Properties.Extensions.Model.BaseProperties.OpticalProperties.IOpticPropertyValue wrapperOpticPropertyValue) => Ensure(wrapperOpticPropertyValue, () =>new OpticPropertyValue(wrapperOpticPropertyValue, _registry, _subscriptionsManager, ObjectIdMapper));

    public IOverlappedAppointedConcept CreateOverlappedAppointedConcept(Properties.Extensions.Model.Concepts.Appointing.IOverlappedAppointedConcept wrapperOverlappedAppointedConcept) => Ensure(wrapperOverlappedAppointedConcept, () =>new OverlappedAppointedConcept(wrapperOverlappedAppointedConcept, _registry, _subscriptionsManager, ObjectIdMapper));

    public IOwnedDocument CreateOwnedDocument(Properties.Extensions.Model.Documents.IOwnedDocument wrapperOwnedDocument) => Ensure(wrapperOwnedDocument, () =>new OwnedDocument(wrapperOwnedDocument, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Security model types, namely permissions, permission items, positions, roles and the
    /// external-authorization configuration, are wrapped the same way as property types, with no
    /// extra checks in the factory.
    /// </summary>
    public IPermission CreatePermission(Security.Extensions.Model.Permissions.IPermission wrapperPermission) => Ensure(wrapperPermission, () =>new Permission(wrapperPermission, _registry, _subscriptionsManager, ObjectIdMapper));

    public IPermissionItem CreatePermissionItem(Security.Extensions.Model.Permissions.IPermissionItem wrapperPermissionItem) => Ensure(wrapperPermissionItem, () =>new PermissionItem(wrapperPermissionItem, _registry, _subscriptionsManager, ObjectIdMapper));

    public IPosition CreatePosition(Security.Extensions.Model.IPosition wrapperPosition) => Ensure(wrapperPosition, () =>new Position(wrapperPosition, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The property definition catalog, tree and group mirror the link definition creators above:
    /// the catalog and group take interfaces, while the classification tree takes a concrete class.
    /// </summary>
    public IPropDefCatalog CreatePropDefCatalog(Properties.Extensions.Model.PropertyDefinitions.IPropDefCatalog wrapperPropDefCatalog) => Ensure(wrapperPropDefCatalog, () =>new PropDefCatalog(wrapperPropDefCatalog, _registry, _subscriptionsManager, ObjectIdMapper));

    public IPropDefClassificationTree CreatePropDefClassificationTree(Properties.Extensions.Model.PropertyDefinitions.TreeView.PropDefClassificationTree wrapperPropDefClassificationTree) => Ensure(wrapperPropDefClassificationTree, () =>new PropDefClassificationTree(wrapperPropDefClassificationTree, _registry, _subscriptionsManager, ObjectIdMapper));

    public IPropDefGroup CreatePropDefGroup(Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup wrapperPropDefGroup) => Ensure(wrapperPropDefGroup, () =>new PropDefGroup(wrapperPropDefGroup, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Wraps an owner property from Ownership.OwnerProperties; the returned IProperty is the
    /// wrapper interface, while the qualified parameter names the model interface.
    /// </summary>
    public IProperty CreateProperty(Properties.Extensions.Model.Ownership.OwnerProperties.IProperty wrapperProperty) => Ensure(wrapperProperty, () =>new Property(wrapperProperty, _registry, _subscriptionsManager, ObjectIdMapper));

    public IPropertyOwnerScopeItem CreatePropertyOwnerScopeItem(Properties.Extensions.Model.Scopes.IPropertyOwnerScopeItem wrapperPropertyOwnerScopeItem) => Ensure(wrapperPropertyOwnerScopeItem, () =>new PropertyOwnerScopeItem(wrapperPropertyOwnerScopeItem, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The property source comes from the Search model namespace, not from Contracts, even though
    /// the nested contract wrapper above has a similar name.
    /// </summary>
    public IPropertySource CreatePropertySource(Properties.Extensions.Model.Search.IPropertySource wrapperPropertySource) => Ensure(wrapperPropertySource, () =>new PropertySource(wrapperPropertySource, _registry, _subscriptionsManager, ObjectIdMapper));

    public IRabbitMqConfiguration CreateRabbitMqConfiguration(Security.Extensions.Model.ExternalAuthorizations.IRabbitMqConfiguration wrapperRabbitMqConfiguration) => Ensure(wrapperRabbitMqConfiguration, () =>new RabbitMqConfiguration(wrapperRabbitMqConfiguration, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Reference, ReferenceRight and ReferenceSecurity follow the same trio as the group creators:
    /// the object from StandardReferences, its right and security from Catalogization.Security.
    /// </summary>
    public IReference CreateReference(Properties.Extensions.Model.StandardReferences.IReference wrapperReference) => Ensure(wrapperReference, () =>new Reference(wrapperReference, _registry, _subscriptionsManager, ObjectIdMapper));

    public IReferenceRight CreateReferenceRight(Properties.Extensions.Model.Catalogization.Security.IReferenceRight wrapperReferenceRight) => Ensure(wrapperReferenceRight, () =>new ReferenceRight(wrapperReferenceRight, _registry, _subscriptionsManager, ObjectIdMapper));

    public IReferenceSecurity CreateReferenceSecurity(Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity wrapperReferenceSecurity) => Ensure(wrapperReferenceSecurity, () =>new ReferenceSecurity(wrapperReferenceSecurity, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The restricted list, its group property owner item and its role all take their model types
    /// from the RestrictedLists namespace.
    /// </summary>
    public IRestrictedList CreateRestrictedList(Properties.Extensions.Model.RestrictedLists.IRestrictedList wrapperRestrictedList) => Ensure(wrapperRestrictedList, () =>new RestrictedList(wrapperRestrictedList, _registry, _subscriptionsManager, ObjectIdMapper));

    public IRestrictedListGroupPropertyOwnerItem CreateRestrictedListGroupPropertyOwnerItem(Properties.Extensions.Model.RestrictedLists.IRestrictedListGroupPropertyOwnerItem wrapperRestrictedListGroupPropertyOwnerItem) => Ensure(wrapperRestrictedListGroupPropertyOwnerItem, () =>new RestrictedListGroupPropertyOwnerItem(wrapperRestrictedListGroupPropertyOwnerItem, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The parameter type is IRestrictedListRoleItem, while the method, wrapper class and return
    /// type are named RestrictedListRole, so callers must pass the RoleItem model type to get an
    /// IRestrictedListRole back.
    /// </summary>
    public IRestrictedListRole CreateRestrictedListRole(Properties.Extensions.Model.RestrictedLists.IRestrictedListRoleItem wrapperRestrictedListRole) => Ensure(wrapperRestrictedListRole, () =>new RestrictedListRole(wrapperRestrictedListRole, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// Roles come from the root Security model namespace, the same place as positions, rather than
    /// from its Permissions sub-namespace.
    /// </summary>
    public IRole CreateRole(Security.Extensions.Model.IRole wrapperRole) => Ensure(wrapperRole, () =>new Role(wrapperRole, _registry, _subscriptionsManager, ObjectIdMapper));

    /// <summary>
    /// The RTF definition comes from the TextBasedProperties namespace and, like every creator
    /// here, is built with the shared registry, subscriptions manager and ObjectIdMapper.
    /// </summary>
    public IRtfPropertyDefinition CreateRtfPropertyDefinition(Properties.Extensions.Model.BaseProperties.TextBasedProperties.IRtfPropertyDefinition wrapperRtfPropertyDefinition) => Ensure(wrapperRtfPropertyDefinition, () =>new RtfPropertyDefinition(wrapperRtfPropertyDefinition, _registry, _subscriptionsManager, ObjectIdMapper));
}
