/*
 * Wraps one property-definition group from the properties model and exposes it to the full MDM API
 * layer, where new nested groups and property definitions of many kinds are created under it, and
 * the group can be moved, deleted and browsed. Each typed Create method hands a type tag and a
 * delegate to PropertyDefinitionLogger.LogCreating; the delegate calls CreatePropertyDefinition,
 * whose switch picks the registry call for that tag; the result is cast to the matching interface
 * and wrapped by Registry.Factory. Group-level operations go through Logger, and all state hangs
 * off WrapperPropDefGroup, which the constructor sets once, plus two collection wrappers built
 * lazily on first access.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using WrapperModel = Welletec.Polynom.Wrapper.Common.Extensions.Model;
using WrapperBaseProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties;
using WrapperNumericProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.NumericProperties;
using WrapperTextBasedProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TextBasedProperties;
using WrapperColorProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ColorProperties;
using WrapperDateTimeProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.DateTimeProperties;
using WrapperRowProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties;
using WrapperSimpleRowProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.RowProperties.SimpleRow;
using WrapperBooleanProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BooleanProperties;
using WrapperOpticalProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.OpticalProperties;
using WrapperBinaryProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.BinaryProperties;
using WrapperImageProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.ImageProperties;
using WrapperGuidProperties = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.GuidProperties;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
    using EnumConverter = Welletec.Polynom.Wrapper.FullMdm.Helpers.EnumConverter;

    /// <summary>
    /// API-facing group that owns both child groups and property definitions; it also implements
    /// the owner interface so another group's MoveTo can target it.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class PropDefGroup : BaseGroup, IPropDefGroup, ILocateableApiObject, IApiEntity, IPropDefGroupOwner
    {
        /// <summary>
        /// The base constructor runs first with the same wrapper object; the body then picks the
        /// group logger, stores the wrapper, subscribes to it and builds the identifier, in that
        /// order because the last two steps read WrapperPropDefGroup.
        /// </summary>
        public PropDefGroup(Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup wrapperPropDefGroup, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, Helpers.IObjectIdMapper objectIdMapper) : base(wrapperPropDefGroup, registry, subscriptionsManager, objectIdMapper) {
            
            
                // Logger records group-level actions, namely CreatePropDefGroup, both MoveTo
                // branches and Delete; property-definition creation uses PropertyDefinitionLogger
                // instead.
                Logger = Registry.EventLoggersSource.PropDefGroupLogger;
            
            
            // Must be assigned before the subscription and identifier lines below, which both read
            // this property.
            WrapperPropDefGroup = wrapperPropDefGroup;
            // Subscribes the main property subscriber to the wrapped group at Logic priority.
            MainPropertySubscriber.SubscribeTo(WrapperPropDefGroup, new(SubscriptionPriority.Logic));
            // Parses the literal type name into Enums.ObjectType; when the parse fails, Identifier
            // is not assigned here and keeps whatever value the base class left.
            if (Enum.TryParse("PropDefGroup", out Enums.ObjectType t))
            {
                Identifier = new(t, WrapperPropDefGroup.ObjectId);
            }
        }
    
        
            

        /// <summary>
        /// Looked up through the registry on every access instead of being cached in a field; it
        /// serves the typed property-definition Create methods.
        /// </summary>
        private PropertyDefinitionLogger PropertyDefinitionLogger => Registry.EventLoggersSource.PropertyDefinitionLogger;
    
            

        /// <summary>
        /// Registry that actually builds the underlying property definitions;
        /// CreatePropertyDefinition calls it in every switch case, and it is resolved anew on each
        /// access.
        /// </summary>
        private Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinitionsPackageRegistry PropertyDefinitionsPackageRegistry => Registry.PropertiesModelRegistry.PropertyDefinitionsPackageRegistry;

        /// <summary>
        /// Converts the wrapped group's engine storage type to the API enum, so the permanent
        /// checks below compare the raw value while callers see the converted one.
        /// </summary>
        public override Enums.ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(WrapperPropDefGroup.StorageType);

        public override bool WrapperWriteAccess => WrapperPropDefGroup.WriteAccess;

        /// <summary>
        /// Creates a child group under this one and returns it wrapped by the factory; the work
        /// runs inside Logger.LogCreating.
        /// </summary>
        public IPropDefGroup CreatePropDefGroup(string name, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDefGroup = Logger.LogCreating(() => {
            // The check runs inside the logged delegate, so a permanent parent group raises
            // ChangePermanentObjectException from within the logging call and no node is created.
            if((WrapperPropDefGroup.StorageType) == Engine.Core.Entity.CoreObjectStorageType.Permanent) { throw new Engine.Core.Exceptions.ChangePermanentObjectException(); }
                // When id.HasId() is true the caller's id.Value is passed to the id overload;
                // otherwise only the name is passed, as with a null id.
                return id.HasId() ? WrapperPropDefGroup.CreatePropertyDefinitionCatalogNode(id.Value, name) : WrapperPropDefGroup.CreatePropertyDefinitionCatalogNode(name);
            });
            // Wraps the wrapper-level node in its API object through the factory.
            return Registry.Factory.CreatePropDefGroup(wrapperPropDefGroup);
        }
        /// <summary>
        /// Integers use the IntegerHighCapacity tag, not Int, because Int selects the described-row
        /// integer type built by CreateEnumIntPropertyDefinition; an explicit cast of a non-null
        /// result that lacks the interface throws InvalidCastException.
        /// </summary>
        public Interfaces.IIntegerPropertyDefinition CreateIntegerPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.IntegerHighCapacity);
            return Registry.Factory.CreateIntegerPropertyDefinition((WrapperNumericProperties.IntegerProperties.IIntegerPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Only the Double branch of CreatePropertyDefinition reads measureEntity, which is passed
        /// by name so the positional items argument stays null.
        /// </summary>
        public IDoublePropertyDefinition CreateDoublePropertyDefinition(string name, string code = null, IMeasureEntity measureEntity = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType, measureEntity: measureEntity), PropertyDefinitionType.Double);
            return Registry.Factory.CreateDoublePropertyDefinition((WrapperNumericProperties.DoubleProperties.IDoublePropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Same pattern as the integer method: tag String, registry result cast to the text-based
        /// string interface, then wrapped by the factory.
        /// </summary>
        public IStringPropertyDefinition CreateStringPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.String);
            return Registry.Factory.CreateStringPropertyDefinition((WrapperTextBasedProperties.IStringPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Uses the Boolean tag; the separate Bool tag belongs to CreateEnumBoolPropertyDefinition
        /// and yields a different interface.
        /// </summary>
        public IBooleanPropertyDefinition CreateBooleanPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Boolean);
            return Registry.Factory.CreateBooleanPropertyDefinition((WrapperBooleanProperties.IBooleanPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Color has no dedicated registry method, so CreatePropertyDefinition uses the general
        /// call with the Color tag.
        /// </summary>
        public IColorPropertyDefinition CreateColorPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Color);
            return Registry.Factory.CreateColorPropertyDefinition((WrapperColorProperties.IColorPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The Optic tag likewise goes through the general registry call and is cast to the optical
        /// interface.
        /// </summary>
        public IOpticPropertyDefinition CreateOpticPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Optic);
            return Registry.Factory.CreateOpticPropertyDefinition((WrapperOpticalProperties.IOpticPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The Binary tag goes through the general registry call; the result is cast twice, once in
        /// the switch and once here, to the same binary interface.
        /// </summary>
        public IBinaryPropertyDefinition CreateBinaryPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Binary);
            return Registry.Factory.CreateBinaryPropertyDefinition((WrapperBinaryProperties.IBinaryPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Image uses the dedicated CreatePropDefImage registry method rather than the general
        /// tag-based call.
        /// </summary>
        public IImagePropertyDefinition CreateImagePropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Image);
            return Registry.Factory.CreateImagePropertyDefinition((WrapperImageProperties.IImagePropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Rtf uses the dedicated CreatePropDefRtf registry method and is cast to the text-based
        /// Rtf interface.
        /// </summary>
        public IRtfPropertyDefinition CreateRtfPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Rtf);
            return Registry.Factory.CreateRtfPropertyDefinition((WrapperTextBasedProperties.IRtfPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// DateTime uses the dedicated CreateDateTimePropertyDefinition registry method.
        /// </summary>
        public IDateTimePropertyDefinition CreateDateTimePropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.DateTime);
            return Registry.Factory.CreateDateTimePropertyDefinition((WrapperDateTimeProperties.IDateTimePropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Enum items are added by CreatePropertyDefinition after creation with duplicates dropped;
        /// null items leaves the enumeration empty, and items is passed by name to skip the
        /// measureEntity position.
        /// </summary>
        public IEnumPropertyDefinition CreateEnumPropertyDefinition(string name, string code = null, string description = null, IEnumerable<string> items = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType, items: items), PropertyDefinitionType.Enum);
            return Registry.Factory.CreateEnumPropertyDefinition((WrapperSimpleRowProperties.Enum.IEnumPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Set shares the Enum item handling: distinct items are added one by one through the
        /// simple-row interface, and null adds none.
        /// </summary>
        public ISetPropertyDefinition CreateSetPropertyDefinition(string name, string code = null, string description = null, IEnumerable<string> items = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType, items: items), PropertyDefinitionType.Set);
            return Registry.Factory.CreateSetPropertyDefinition((WrapperSimpleRowProperties.Set.ISetPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The Guid tag goes through the general registry call and is cast to the Guid interface.
        /// </summary>
        public IGuidPropertyDefinition CreateGuidPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Guid);
            return Registry.Factory.CreateGuidPropertyDefinition((WrapperGuidProperties.IGuidPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Uses the Bool tag, distinct from Boolean, so the result is the described-row bool
        /// interface under WithDescription.
        /// </summary>
        public IEnumBoolPropertyDefinition CreateEnumBoolPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Bool);
            return Registry.Factory.CreateEnumBoolPropertyDefinition((WrapperRowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The EnumDouble tag yields the described-row double interface; unlike
        /// CreateDoublePropertyDefinition it takes no measure entity.
        /// </summary>
        public IEnumDoublePropertyDefinition CreateEnumDoublePropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.EnumDouble);
            return Registry.Factory.CreateEnumDoublePropertyDefinition((WrapperRowProperties.WithDescription.Double.IEnumDoublePropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The Int tag, not IntegerHighCapacity, produces the described-row integer interface
        /// expected by the cast.
        /// </summary>
        public IEnumIntPropertyDefinition CreateEnumIntPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Int);
            return Registry.Factory.CreateEnumIntPropertyDefinition((WrapperRowProperties.WithDescription.Int.IEnumIntPropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// Table uses the dedicated CreatePropDefTable registry method and the table interface.
        /// </summary>
        public ITablePropertyDefinition CreateTablePropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.Table);
            return Registry.Factory.CreateTablePropertyDefinition((WrapperBaseProperties.TableProperties.ITablePropertyDefinition)wrapperPropDef);
        }
        /// <summary>
        /// The EnumString tag yields the described-row string interface under WithDescription.
        /// </summary>
        public IEnumStringPropertyDefinition CreateEnumStringPropertyDefinition(string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent)
        {
            var wrapperPropDef = PropertyDefinitionLogger.LogCreating(typeToCreate => CreatePropertyDefinition(typeToCreate, name, code, description, id, storageType), PropertyDefinitionType.EnumString);
            return Registry.Factory.CreateEnumStringPropertyDefinition((WrapperRowProperties.WithDescription.String.IEnumStringPropertyDefinition)wrapperPropDef);
        }

        /// <summary>
        /// Moves this group either under another group or, when the destination's wrapper owner is
        /// not a base group, to MoveTo(null), which the log records as a move to the catalog;
        /// destinationGroupOwner must not be null, since its property is read at once.
        /// </summary>
        public void MoveTo(IPropDefGroupOwner destinationGroupOwner)
        {
            var wrapperDestination = destinationGroupOwner.WrapperPropDefGroupOwner;
            // The pattern match both tests the destination and gives a typed reference for the
            // move and for the log's destination name.
            if (wrapperDestination is WrapperModel.Catalogization.IBaseGroup wrapperBaseGroup)
            {
                // The name arguments are evaluated before LogMoving runs the delegate, so the
                // logged source is the old parent group's name, or the catalog name when there is
                // no parent.
                Logger.LogMoving(_ =>
                {
                    // Both ends are checked here: a permanent source group or a permanent
                    // destination owner throws before any move happens.
                    if (WrapperPropDefGroup.StorageType == Engine.Core.Entity.CoreObjectStorageType.Permanent || destinationGroupOwner.WrapperPropDefGroupOwner.StorageType == Engine.Core.Entity.CoreObjectStorageType.Permanent) { throw new Exception(); }
                    WrapperPropDefGroup.MoveTo(wrapperBaseGroup);
                }, WrapperPropDefGroup, WrapperPropDefGroup.ParentGroup is not null ? WrapperPropDefGroup.ParentGroup.Name : WrapperPropDefGroup.Catalog.Name,
                wrapperBaseGroup.Name);
                // Returns so the fallback move below does not also run after a successful move
                // into a group.
                return;
            }
            // Fallback for owners that are not base groups: the group is moved with a null target
            // and the catalog name is logged as the destination.
            Logger.LogMoving(_ =>
            {
                // Only the source is checked here because there is no destination group whose
                // storage type could be read.
                if (WrapperPropDefGroup.StorageType == Engine.Core.Entity.CoreObjectStorageType.Permanent ) { throw new Exception(); }
                WrapperPropDefGroup.MoveTo(null);
            }, WrapperPropDefGroup, WrapperPropDefGroup.ParentGroup is not null ? WrapperPropDefGroup.ParentGroup.Name : WrapperPropDefGroup.Catalog.Name, WrapperPropDefGroup.Catalog.Name);

        }

        /// <summary>
        /// The as cast turns a non-group owner into null, the same target MoveTo passes in its
        /// fallback branch.
        /// </summary>
        public bool CanMoveTo(IPropDefGroupOwner destinationGroupOwner) =>
            WrapperPropDefGroup.CanMoveTo(destinationGroupOwner.WrapperPropDefGroupOwner as WrapperModel.Catalogization.IBaseGroup);
        /// <summary>
        /// Deletion goes through Logger.LogDeleting with the wrapped group both as the action
        /// target and as the logged object.
        /// </summary>
        public void Delete()
		{
            Logger.LogDeleting(() => WrapperPropDefGroup.Delete(), WrapperPropDefGroup);
		}


        /// <summary>
        /// The ??= builds the collection member once, on first access, wrapping the wrapper's child
        /// groups with this object as owner and the member name; later reads reuse the cached
        /// member.
        /// </summary>
        public IModelCollection<IPropDefGroup> PropDefGroups => (_propDefGroupsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup, IPropDefGroup>(WrapperPropDefGroup.PropDefGroups, this, nameof(PropDefGroups))).Collection;
        /// <summary>
        /// The as cast yields null instead of throwing when the factory result is not an
        /// IPropDefGroup.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(MemberTypes.Role)]
        public IPropDefGroup ParentGroup => Registry.Factory.Create(WrapperPropDefGroup.ParentGroup) as IPropDefGroup;
        /// <summary>
        /// Lazily wraps the wrapper's property definitions the same way the child-group collection
        /// is wrapped, with a separate cached member.
        /// </summary>
        public IModelCollection<IPropertyDefinition> PropertyDefinitions => (_propertyDefinitionsMember ??= Registry.Factory.CreateCollectionMember<Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition, IPropertyDefinition>(WrapperPropDefGroup.PropertyDefinitions, this, nameof(PropertyDefinitions))).Collection;

        /// <summary>
        /// Backing caches for the two collection properties above; each stays null until its
        /// property is first read.
        /// </summary>
        ICollectionWrappingMember<IPropDefGroup> _propDefGroupsMember;
        ICollectionWrappingMember<IPropertyDefinition> _propertyDefinitionsMember;












        /// <summary>
        /// Underlying model group, assigned only in the constructor; every operation in this class
        /// reads or changes it.
        /// </summary>
        public Properties.Extensions.Model.PropertyDefinitions.IPropDefGroup WrapperPropDefGroup{get;}

        /// <summary>
        /// These properties all return the same wrapped object typed as the other interfaces this
        /// class or its base exposes, so code that holds one facet can reach the matching wrapper
        /// facet.
        /// </summary>
        public WrapperModel.Catalogization.IBaseGroup WrapperBaseGroup => WrapperPropDefGroup;
        public WrapperModel.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => WrapperPropDefGroup;
        public WrapperModel.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperPropDefGroup;
        public WrapperModel.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperPropDefGroup;
        public WrapperModel.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperPropDefGroup;
        public WrapperModel.IDeleteable WrapperDeleteableApiObject => WrapperPropDefGroup;
        public Properties.Extensions.Model.PropertyDefinitions.IPropDefGroupOwner WrapperPropDefGroupOwner => WrapperPropDefGroup;
        public WrapperModel.Catalogization.IBaseGroupOwner WrapperBaseGroupOwner => WrapperPropDefGroup;

        /// <summary>
        /// Maps a type tag to a registry call: some tags have dedicated registry methods, the rest
        /// use the general CreatePropertyDefinition with the tag and a cast; every branch picks the
        /// id overload when id.HasId() is true, and an unmatched tag leaves the result null.
        /// </summary>
        public Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition CreatePropertyDefinition(PropertyDefinitionType type, string name, string code = null, string description = null, Guid? id = null, Enums.ObjectStorageType storageType = Enums.ObjectStorageType.Persistent, IEnumerable<string> items = null, IMeasureEntity measureEntity = null)
        {
            // Starts as null so a tag with no case falls through to the return as null and the
            // description step is skipped.
            Properties.Extensions.Model.PropertyDefinitions.IPropertyDefinition wrapperDef = null;
            switch (type)
            {
                case PropertyDefinitionType.String:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreateStringPropertyDefinition(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreateStringPropertyDefinition(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.IntegerHighCapacity:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefInteger(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreatePropDefInteger(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.Double:
                    // The null-conditional passes null as the measure when no measure entity was
                    // given, otherwise its wrapper-level entity.
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefDouble(id.Value, WrapperPropDefGroup, name, measureEntity?.WrapperMeasureEntity, code) : PropertyDefinitionsPackageRegistry.CreatePropDefDouble(WrapperPropDefGroup, name, measureEntity?.WrapperMeasureEntity, code);
                    break;
                case PropertyDefinitionType.Binary:
                    // The explicit cast of the general registry result throws InvalidCastException
                    // if the created object lacks the binary interface; the Color, Set, Guid,
                    // Optic and described-row branches use the same pattern.
                    wrapperDef = id.HasId() ? (WrapperBinaryProperties.IBinaryPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Binary, name, code) : (WrapperBinaryProperties.IBinaryPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Binary, name, code);
                    break;
                case PropertyDefinitionType.Boolean:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefBoolean(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreatePropDefBoolean(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.Color:
                    wrapperDef = id.HasId() ? (WrapperColorProperties.IColorPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Color, name, code) : (WrapperColorProperties.IColorPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Color, name, code);
                    break;
                case PropertyDefinitionType.DateTime:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreateDateTimePropertyDefinition(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreateDateTimePropertyDefinition(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.Enum:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreateEnumPropertyDefinition(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreateEnumPropertyDefinition(WrapperPropDefGroup, name, code);
                    // The enum definition is viewed through the simple-row interface to reach
                    // AddItem, the same interface the Set branch uses.
                    var wrapperEnummerationProperty = (WrapperSimpleRowProperties.ISimpleRowPropertyDefinition)wrapperDef;
                    if (items is not null)
                    {
                        // Distinct uses default string equality and keeps the first occurrence, so
                        // items A, B, A add A then B, while a and A both count as separate items.
                        foreach (var item in items.Distinct())
                        {
                            wrapperEnummerationProperty.AddItem(item);
                        }
                    }
                    break;
                case PropertyDefinitionType.Set:
                    {
                        // The braces give wrapperSetProperty its own scope inside the shared
                        // switch block.
                        wrapperDef = id.HasId() ? (WrapperSimpleRowProperties.Set.ISetPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Set, name, code) : (WrapperSimpleRowProperties.Set.ISetPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Set, name, code);
                        var wrapperSetProperty = (WrapperSimpleRowProperties.ISimpleRowPropertyDefinition)wrapperDef;
                        if (items is not null)
                        {
                            // Same de-duplication as the Enum case: for items x, x, y only x and y
                            // are added.
                            foreach (var item in items.Distinct())
                            {
                                wrapperSetProperty.AddItem(item);
                            }
                        }
                    }
                    break;
                case PropertyDefinitionType.Guid:
                    wrapperDef = id.HasId() ? (WrapperGuidProperties.IGuidPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Guid, name, code) : (WrapperGuidProperties.IGuidPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Guid, name, code);
                    break;
                case PropertyDefinitionType.Image:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefImage(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreatePropDefImage(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.Optic:
                    wrapperDef = id.HasId() ? (WrapperOpticalProperties.IOpticPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Optic, name, code) : (WrapperOpticalProperties.IOpticPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Optic, name, code);
                    break;
                case PropertyDefinitionType.Rtf:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefRtf(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreatePropDefRtf(WrapperPropDefGroup, name, code);
                    break;
                case PropertyDefinitionType.Bool:
                    wrapperDef = id.HasId() ? (WrapperRowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Bool, name, code) : (WrapperRowProperties.WithDescription.Bool.IEnumBoolPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Bool, name, code);
                    break;
                case PropertyDefinitionType.EnumDouble:
                    wrapperDef = id.HasId() ? (WrapperRowProperties.WithDescription.Double.IEnumDoublePropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.EnumDouble, name, code) : (WrapperRowProperties.WithDescription.Double.IEnumDoublePropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.EnumDouble, name, code);
                    break;
                case PropertyDefinitionType.Int:
                    wrapperDef = id.HasId() ? (WrapperRowProperties.WithDescription.Int.IEnumIntPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.Int, name, code) : (WrapperRowProperties.WithDescription.Int.IEnumIntPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.Int, name, code);
                    break;
                case PropertyDefinitionType.EnumString:
                    wrapperDef = id.HasId() ? (WrapperRowProperties.WithDescription.String.IEnumStringPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(id.Value, WrapperPropDefGroup, PropertyDefinitionType.EnumString, name, code) : (WrapperRowProperties.WithDescription.String.IEnumStringPropertyDefinition)PropertyDefinitionsPackageRegistry.CreatePropertyDefinition(WrapperPropDefGroup, PropertyDefinitionType.EnumString, name, code);
                    break;
                case PropertyDefinitionType.Table:
                    wrapperDef = id.HasId() ? PropertyDefinitionsPackageRegistry.CreatePropDefTable(id.Value, WrapperPropDefGroup, name, code) : PropertyDefinitionsPackageRegistry.CreatePropDefTable(WrapperPropDefGroup, name, code);
                    break;
            }

            // Description is written only when it is non-empty, so an empty string and null both
            // leave the registry's default in place.
            if (wrapperDef is not null && !string.IsNullOrEmpty(description))
            {
                wrapperDef.Description = description;
            }
            return wrapperDef;
        }

        /// <summary>
        /// Reports false when the wrapper reference is null, otherwise the wrapper's own IsAlive
        /// value.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperPropDefGroup?.IsAlive ?? false;

        /// <summary>
        /// The base class signs its part first, then the wrapped group's SignAllDerived runs; the
        /// null-conditional skips that second step when there is no wrapper.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();

            WrapperPropDefGroup?.SignAllDerived();

        }
    }
}
