/*
 * Keeps a two-way table between the API-level ObjectType enum and the short type ids the core
 * engine uses, and uses it to translate object identifiers in both directions. The constructor
 * first builds the forward map, taking each id either from a static RunTimeClass().ShortClassId of
 * a data class or from IObjectIdGenerator.EnsureTypeId with a string key. It then adds several
 * more entries and inverts the finished map into the reverse map, refusing to start if two
 * ObjectTypes share an id. Conversions swap only the type part of an identifier and carry the
 * ObjectId across unchanged, and empty identifiers become the other side's Empty. No member
 * changes either dictionary after construction, so every later call reads the same tables.
 */
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Measurements;
using Welletec.Polynom.Wrapper.Notifications;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Security;
using Welletec.Polynom.Wrapper.Storage;
using Welletec.Polynom.Wrapper.Tickets;
using IRunTimeClassifier = Welletec.Polynom.Engine.Runtimemodel.Interfaces.IRunTimeClassifier;
using BaseCatalogData = Welletec.Polynom.Wrapper.Common.BaseCatalogData;
using BaseGroupData = Welletec.Polynom.Wrapper.Common.BaseGroupData;
using BinaryPropertyValueData = Welletec.Polynom.Wrapper.Properties.BinaryPropertyValueData;
using BooleanPropertyValueData = Welletec.Polynom.Wrapper.Properties.BooleanPropertyValueData;
using ColorPropertyValueData = Welletec.Polynom.Wrapper.Properties.ColorPropertyValueData;
using DateTimePropertyValueData = Welletec.Polynom.Wrapper.Properties.DateTimePropertyValueData;
using DoublePropertyValueData = Welletec.Polynom.Wrapper.Properties.DoublePropertyValueData;
using EnumBoolPropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumBoolPropertyValueData;
using EnumDoublePropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumDoublePropertyValueData;
using EnumIntPropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumIntPropertyValueData;
using EnumPropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumPropertyValueData;
using EnumStringPropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumStringPropertyValueData;
using EnumWithDescriptionPropertyValueData = Welletec.Polynom.Wrapper.Properties.EnumWithDescriptionPropertyValueData;
using GuidPropertyValueData = Welletec.Polynom.Wrapper.Properties.GuidPropertyValueData;
using ImagePropertyValueData = Welletec.Polynom.Wrapper.Properties.ImagePropertyValueData;
using IntegerPropertyValueData = Welletec.Polynom.Wrapper.Properties.IntegerPropertyValueData;
using OpticPropertyValueData = Welletec.Polynom.Wrapper.Properties.OpticPropertyValueData;
using RtfPropertyValueData = Welletec.Polynom.Wrapper.Properties.RtfPropertyValueData;
using SetPropertyValueData = Welletec.Polynom.Wrapper.Properties.SetPropertyValueData;
using StringPropertyValueData = Welletec.Polynom.Wrapper.Properties.StringPropertyValueData;
using TablePropertyValueData = Welletec.Polynom.Wrapper.Properties.TablePropertyValueData;

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    /// <summary>
    /// Translates between ApiObjectIdentifier (ObjectType plus ObjectId) and CoreObjectIdentifier
    /// (short type id plus ObjectId). It does this only through the two dictionaries filled once in
    /// the constructor. Because the reverse map is an exact inverse of the forward map, a round
    /// trip returns the input. For example, (User, 42) goes to (UserData's ShortClassId, 42) and
    /// back to (User, 42). An ObjectType or core type id that is not in the tables makes the direct
    /// conversions throw KeyNotFoundException rather than return a default.
    /// </summary>
    public class ObjectIdMapper : IObjectIdMapper
    {
        /// <summary>
        /// Reverse map from core type id to ObjectType, read by ToFullMdmApiObjectIdentifier. The
        /// short ids are widened to int as keys. It is built only at the end of the constructor
        /// from the finished forward map. It therefore has exactly one entry per forward entry,
        /// because any shared id stops construction with an ArgumentException.
        /// </summary>
        private readonly Dictionary<int, ObjectType> _coreToApiDictionary;
        /// <summary>
        /// Forward map from ObjectType to core short type id, read by TryGetShortClassId and
        /// ToCoreIdentifier. It cannot be readonly because FillApiToCoreDictionary assigns it, and
        /// C# allows readonly fields to be assigned only in constructors or initializers. An
        /// ObjectType left out of this map makes ToCoreIdentifier throw and makes
        /// TryGetShortClassId return false.
        /// </summary>
        private Dictionary<ObjectType, short> _apiToCoreDictionary;

        /// <summary>
        /// Construction either yields a complete bijection between the listed ObjectTypes and their
        /// ids, or throws. An ObjectType entered twice makes Dictionary.Add, or the collection
        /// initializer, throw ArgumentException. Two ObjectTypes resolving to the same id make the
        /// explicit check below throw ArgumentException. Any exception from EnsureTypeId or from a
        /// RunTimeClass call also propagates out of the constructor, and no mapper is produced.
        /// </summary>
        public ObjectIdMapper(IObjectIdGenerator objectIdGenerator)
        {
            // This call must come first. It creates the forward dictionary, which is null until
            // then, so the Add calls that follow would throw NullReferenceException if they ran
            // before it.
            FillApiToCoreDictionary(objectIdGenerator);

            // These entries are added with Add after the initializer has run. Each key must
            // therefore be absent from the FillApiToCoreDictionary list; otherwise Add throws
            // ArgumentException for the duplicate ObjectType before the id check is reached.
            _apiToCoreDictionary.Add(ObjectType.NamedPropertyOwnerScope, objectIdGenerator.EnsureTypeId("NamedPropertyOwnerScope"));
            // Each of these generator calls passes a string key equal to the ObjectType name. The
            // id stored is whatever EnsureTypeId returns for that string.
            _apiToCoreDictionary.Add(ObjectType.IntersectPropertyOwnerScope, objectIdGenerator.EnsureTypeId("IntersectPropertyOwnerScope"));
            _apiToCoreDictionary.Add(ObjectType.ExceptPropertyOwnerScope, objectIdGenerator.EnsureTypeId("ExceptPropertyOwnerScope"));
            _apiToCoreDictionary.Add(ObjectType.UnionPropertyOwnerScope, objectIdGenerator.EnsureTypeId("UnionPropertyOwnerScope"));
            _apiToCoreDictionary.Add(ObjectType.LinkedWithPropertyOwnerScope, objectIdGenerator.EnsureTypeId("LinkedWithPropertyOwnerScope"));
            // Handled like the scope entries around it: it is added after the initializer with an
            // id from the generator. Its id still goes through the duplicate-id check below like
            // every other entry.
            _apiToCoreDictionary.Add(ObjectType.FullTextSearchScope, objectIdGenerator.EnsureTypeId("FullTextSearchScope"));
            _apiToCoreDictionary.Add(ObjectType.PropertyOwnerScope, objectIdGenerator.EnsureTypeId("PropertyOwnerScope"));
            // Unlike the generator-based entries just above, this id comes from the static
            // RunTimeClass of AllStandardReferencesData. That is the same source most data-class
            // entries in the initializer use.
            _apiToCoreDictionary.Add(ObjectType.AllStandardReferences, AllStandardReferencesData.RunTimeClass().ShortClassId);
            // The reverse map must be built only after the last forward Add. An entry added to the
            // forward map after this loop would have no reverse entry, and converting its core id
            // back would throw KeyNotFoundException.
            _coreToApiDictionary = [];
            // Each forward pair is visited once and inverted. The first ObjectType seen for a
            // given id claims it, and any later one with the same id fails the check below.
            foreach (var keyValuePair in _apiToCoreDictionary)
            {
                // The check looks up whether the id has already been claimed by an earlier pair.
                // Add alone would also throw on a repeated key. The explicit lookup lets the error
                // name both ObjectTypes involved instead of only reporting a duplicate key.
                if (_coreToApiDictionary.TryGetValue(keyValuePair.Value, out var objectTypeWithDuplicatedShortClassId))
                {
                    // For example, if User and Role both resolved to id 17, the message would read
                    // "Duplicates for ShortClassId 17 are User, Role" or "... Role, User". Which
                    // type comes first depends on the dictionary's enumeration order.
                    throw new ArgumentException($"Duplicates for ShortClassId {keyValuePair.Value} are {objectTypeWithDuplicatedShortClassId}, {keyValuePair.Key}");
                }

                // The short id is implicitly widened to the dictionary's int key type. A short id
                // of -5 is stored under the int key -5, so lookups by an int TypeId with the same
                // numeric value match it.
                _coreToApiDictionary.Add(keyValuePair.Value, keyValuePair.Key);
            }
        }

        /// <summary>
        /// This is the non-throwing lookup. For an ObjectType missing from the forward map it
        /// returns false, and Dictionary.TryGetValue sets shortClassId to 0. Callers must check the
        /// return value instead of trusting the id, since 0 could also be a real id.
        /// </summary>
        public bool TryGetShortClassId(ObjectType apiObjectType, out short shortClassId)
        {
            return _apiToCoreDictionary.TryGetValue(apiObjectType, out shortClassId);
        }

        /// <summary>
        /// Converts an API identifier into a core one. It keeps the ObjectId and replaces the
        /// ObjectType with its mapped short id.
        /// </summary>
        public CoreObjectIdentifier ToCoreIdentifier(ApiObjectIdentifier apiObjectIdentifier)
        {
            // The emptiness test runs before any lookup. An empty API identifier therefore returns
            // CoreObjectIdentifier.Empty without touching the dictionary, whatever its ObjectType
            // field holds.
            if (!apiObjectIdentifier.IsEmpty)
            {
                // The dictionary indexer throws KeyNotFoundException when the ObjectType is not in
                // the forward map. For example, (Catalog, 7) becomes
                // CoreObjectIdentifier.Create(CatalogData's ShortClassId, 7).
                return CoreObjectIdentifier.Create(_apiToCoreDictionary[apiObjectIdentifier.ObjectType], apiObjectIdentifier.ObjectId);
            }

            return CoreObjectIdentifier.Empty;
        }

        /// <summary>
        /// Combines two steps: it builds a core identifier from the object with
        /// CoreObjectIdentifier.Create, then maps it to an API identifier. It inherits the reverse
        /// lookup's behaviour, including the KeyNotFoundException for a type id the mapper does not
        /// know.
        /// </summary>
        public ApiObjectIdentifier GetFullMdmApiObjectIdentifier(IIdentificable identificable)
        {
            // Whatever type id Create reports for the object must be among the mapped ids. If
            // Create yields an empty identifier, the result is ApiObjectIdentifier.Empty.
            return ToFullMdmApiObjectIdentifier(CoreObjectIdentifier.Create(identificable));
        }

        /// <summary>
        /// This is the reverse of ToCoreIdentifier. It swaps the core type id for its ObjectType
        /// and keeps the ObjectId, so ToFullMdmApiObjectIdentifier(ToCoreIdentifier(x)) equals x
        /// for any non-empty x with a mapped ObjectType.
        /// </summary>
        public ApiObjectIdentifier ToFullMdmApiObjectIdentifier(CoreObjectIdentifier coreObjectIdentifier)
        {
            // As in the forward direction, an empty core identifier short-circuits to
            // ApiObjectIdentifier.Empty, and the dictionary is not consulted.
            if (!coreObjectIdentifier.IsEmpty)
            {
                // TypeId is used directly as the int key. A core type id that no listed ObjectType
                // resolved to, such as an engine class not named in this mapper, throws
                // KeyNotFoundException here.
                return new ApiObjectIdentifier(_coreToApiDictionary[coreObjectIdentifier.TypeId], coreObjectIdentifier.ObjectId);
            }

            // An empty input always maps to the single Empty value. Because of this, empty
            // identifiers round-trip without needing any dictionary entry.
            return ApiObjectIdentifier.Empty;
        }

        /// <summary>
        /// Assigns the forward map and is meant to be called once, from the constructor, before the
        /// extra Add calls. Ids come from two sources. Data classes supply their id through the
        /// static RunTimeClass().ShortClassId. Other types get theirs from
        /// objectIdGenerator.EnsureTypeId with a string key. The key, the data class and the string
        /// do not always share a name. ComparingConditionForElement uses
        /// ComparingConditionForPropertyOwnerData, RestrictedListRole uses
        /// "RestrictedListRoleItem", TreeNode uses "TreeElement", and
        /// BusinessProcessDisplayItemStored uses BusinessProcessDisplayItemData while
        /// BusinessProcessDisplayItem uses the generator. Each pairing is explicit, so renaming one
        /// side does not update the other.
        /// </summary>
        private void FillApiToCoreDictionary(IObjectIdGenerator objectIdGenerator)
        {
            // The collection initializer calls Add once per entry in order. Listing the same
            // ObjectType twice therefore throws ArgumentException as soon as the second entry is
            // reached. This initializer does not check for two entries resolving to the same id;
            // that check runs only in the constructor's inversion loop. Every ObjectType that
            // ToCoreIdentifier must accept, or whose id ToFullMdmApiObjectIdentifier must
            // recognise, needs an entry either here or in the constructor's Add calls. Any type
            // left out of both places is unknown to the mapper in both directions.
            _apiToCoreDictionary = new Dictionary<ObjectType, short>
            {
                { ObjectType.AccountableSecurityElementsContainer, objectIdGenerator.EnsureTypeId("AccountableSecurityElementsContainer") },
                { ObjectType.AdditionalUserOptions, objectIdGenerator.EnsureTypeId("AdditionalUserOptions") },
                { ObjectType.AppointedConcept, AppointedConceptData.RunTimeClass().ShortClassId },
                { ObjectType.AppointedFormula, AppointedFormulaData.RunTimeClass().ShortClassId },
                { ObjectType.ApprovementStage, objectIdGenerator.EnsureTypeId("ApprovementStage") },
                { ObjectType.BaseCatalog, BaseCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.BaseGroup, BaseGroupData.RunTimeClass().ShortClassId },
                { ObjectType.BinaryPropertyDefinition, BinaryPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.BinaryPropertyValue, BinaryPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.BooleanPropertyDefinition, BooleanPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.BooleanPropertyValue, BooleanPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.BrokerConfiguration, BrokerConfigurationData.RunTimeClass().ShortClassId },
                { ObjectType.BusinessProcessCommand, objectIdGenerator.EnsureTypeId("BusinessProcessCommand") },
                { ObjectType.BusinessProcessDisplayItem, objectIdGenerator.EnsureTypeId("BusinessProcessDisplayItem") },
                { ObjectType.Catalog, CatalogData.RunTimeClass().ShortClassId },
                { ObjectType.CatalogSecurity, objectIdGenerator.EnsureTypeId("CatalogSecurity") },
                { ObjectType.ClassificationTree, objectIdGenerator.EnsureTypeId("ClassificationTree") },
                { ObjectType.ColorPropertyDefinition, ColorPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.ColorPropertyValue, ColorPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.ComparingCondition, ComparingConditionData.RunTimeClass().ShortClassId },
                { ObjectType.ComparingConditionDefinition, ComparingConditionDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.ComparingConditionDefinitionEnd, ComparingConditionDefinitionEndData.RunTimeClass().ShortClassId },
                { ObjectType.ComparingConditionForElement, ComparingConditionForPropertyOwnerData.RunTimeClass().ShortClassId },
                { ObjectType.ComparingConditionForPropValue, ComparingConditionForPropValueData.RunTimeClass().ShortClassId },
                { ObjectType.CompatibilityCondition, CompatibilityConditionData.RunTimeClass().ShortClassId },
                { ObjectType.CompatibilityConditionForElement, CompatibilityConditionForPropertyOwnerData.RunTimeClass().ShortClassId },
                { ObjectType.CompatibilityConditionForPropValue, CompatibilityConditionForPropValueData.RunTimeClass().ShortClassId },
                { ObjectType.ComplexCondition, ComplexConditionData.RunTimeClass().ShortClassId },
                { ObjectType.Concept, ConceptData.RunTimeClass().ShortClassId },
                { ObjectType.ConceptClassificationTree, objectIdGenerator.EnsureTypeId("ConceptClassificationTree") },
                { ObjectType.ConceptPropertySource, ConceptPropertySourceData.RunTimeClass().ShortClassId },
                { ObjectType.ConceptPropertySourceTree, objectIdGenerator.EnsureTypeId("ConceptPropertySourceTree") },
                { ObjectType.Condition, objectIdGenerator.EnsureTypeId("Condition") },
                { ObjectType.ContractPropertySource, ContractPropertySourceData.RunTimeClass().ShortClassId },
                { ObjectType.ContractRealization, ContractRealizationData.RunTimeClass().ShortClassId },
                { ObjectType.DataPatch, DataPatchData.RunTimeClass().ShortClassId },
                { ObjectType.DateTimePropertyDefinition, DateTimePropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.DateTimePropertyValue, DateTimePropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.Department, DepartmentData.RunTimeClass().ShortClassId },
                { ObjectType.Document, DocumentData.RunTimeClass().ShortClassId },
                { ObjectType.DocumentCatalog, DocumentCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.DocumentGroup, DocumentGroupData.RunTimeClass().ShortClassId },
                { ObjectType.DoublePropertyDefinition, DoublePropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.DoublePropertyValue, DoublePropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.Element, ElementData.RunTimeClass().ShortClassId },
                { ObjectType.ElementFactory, ElementFactoryData.RunTimeClass().ShortClassId },
                { ObjectType.ElementFactoryTable, ElementFactoryTableData.RunTimeClass().ShortClassId },
                { ObjectType.ElementFactoryTableRow, ElementFactoryTableRowData.RunTimeClass().ShortClassId },
                { ObjectType.ElementLinksTree, objectIdGenerator.EnsureTypeId("ElementLinksTree") },
                { ObjectType.EnumBoolItem, EnumBoolItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumBoolPropertyDefinition, EnumBoolPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumBoolPropertyValue, EnumBoolPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EnumDoubleItem, EnumDoubleItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumDoublePropertyDefinition, EnumDoublePropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumDoublePropertyValue, EnumDoublePropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EnumIntItem, EnumIntItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumIntPropertyDefinition, EnumIntPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumIntPropertyValue, EnumIntPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EnumPropertyDefinition, EnumPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumPropertyDefinitionItem, EnumPropertyDefinitionItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumPropertyValue, EnumPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EnumStringItem, EnumStringItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumStringPropertyDefinition, EnumStringPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumStringPropertyValue, EnumStringPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EnumWithDescriptionItem, EnumWithDescriptionItemData.RunTimeClass().ShortClassId },
                { ObjectType.EnumWithDescriptionPropertyDefinition, EnumWithDescriptionPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.EnumWithDescriptionPropertyValue, EnumWithDescriptionPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.EvaluationPropertyInfo, objectIdGenerator.EnsureTypeId("EvaluationPropertyInfo") },
                { ObjectType.EventLogRoot, EventLogRootData.RunTimeClass().ShortClassId },
                { ObjectType.EventLogTree, objectIdGenerator.EnsureTypeId("EventLogTree") },
                { ObjectType.EventRecord, EventRecordData.RunTimeClass().ShortClassId },
                { ObjectType.ExternalAuthorization, ExternalAuthorizationData.RunTimeClass().ShortClassId },
                { ObjectType.FavoritesCatalog, FavoritesCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.FavoritesGroup, FavoritesGroupData.RunTimeClass().ShortClassId },
                { ObjectType.FavoritesTree, objectIdGenerator.EnsureTypeId("FavoritesTree") },
                { ObjectType.File, FileData.RunTimeClass().ShortClassId },
                { ObjectType.Formula, FormulaData.RunTimeClass().ShortClassId },
                { ObjectType.FormulaCatalog, FormulaCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.FormulaGroup, FormulaGroupData.RunTimeClass().ShortClassId },
                { ObjectType.FormulaParameter, FormulaParameterData.RunTimeClass().ShortClassId },
                { ObjectType.FormulaTree, objectIdGenerator.EnsureTypeId("FormulaTree") },
                { ObjectType.FullMetaInformation, objectIdGenerator.EnsureTypeId("FullMetaInformation") },
                { ObjectType.Group, GroupData.RunTimeClass().ShortClassId },
                { ObjectType.GroupRight, objectIdGenerator.EnsureTypeId("GroupRight") },
                { ObjectType.GroupSecurity, objectIdGenerator.EnsureTypeId("GroupSecurity") },
                { ObjectType.GuidPropertyDefinition, GuidPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.GuidPropertyValue, GuidPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.HierarchicalTableSettings, objectIdGenerator.EnsureTypeId("HierarchicalTableSettings") },
                { ObjectType.ImagePropertyDefinition, ImagePropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.ImagePropertyValue, ImagePropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.IntegerPropertyDefinition, IntegerPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.IntegerPropertyValue, IntegerPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.JoinPointsCount, JoinPointsCountData.RunTimeClass().ShortClassId },
                { ObjectType.Link, LinkData.RunTimeClass().ShortClassId },
                { ObjectType.LinkableEndsTree, objectIdGenerator.EnsureTypeId("LinkableEndsTree") },
                { ObjectType.LinkDefCatalog, LinkDefCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.LinkDefClassificationTree, objectIdGenerator.EnsureTypeId("LinkDefClassificationTree") },
                { ObjectType.LinkDefGroup, LinkDefGroupData.RunTimeClass().ShortClassId },
                { ObjectType.LinkDefinition, LinkDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.LinkDefinitionEnd, LinkDefinitionEndData.RunTimeClass().ShortClassId },
                { ObjectType.LinkedPropertyInfo, objectIdGenerator.EnsureTypeId("LinkedPropertyInfo") },
                { ObjectType.LinkInstance, LinkInstanceData.RunTimeClass().ShortClassId },
                { ObjectType.MailNotificationSystem, MailNotificationSystemData.RunTimeClass().ShortClassId },
                { ObjectType.MeasureClassificationTree, objectIdGenerator.EnsureTypeId("MeasureClassificationTree") },
                { ObjectType.MeasureEntity, MeasureEntityData.RunTimeClass().ShortClassId },
                { ObjectType.MeasureUnit, MeasureUnitData.RunTimeClass().ShortClassId },
                { ObjectType.MultiCatalog, MultiCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.MultiCatalogedItem, MultiCatalogedItemData.RunTimeClass().ShortClassId },
                { ObjectType.MultiGroup, MultiGroupData.RunTimeClass().ShortClassId },
                { ObjectType.NestedContractPropertySourceWrapper, NestedContractPropertySourceWrapperData.RunTimeClass().ShortClassId },
                { ObjectType.NotificationSystem, NotificationSystemData.RunTimeClass().ShortClassId },
                { ObjectType.Numerator, NumeratorData.RunTimeClass().ShortClassId },
                { ObjectType.OpticPropertyDefinition, OpticPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.OpticPropertyValue, OpticPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.OverlappedAppointedConcept, OverlappedAppointedConceptData.RunTimeClass().ShortClassId },
                { ObjectType.OwnedDocument, OwnedDocumentData.RunTimeClass().ShortClassId },
                { ObjectType.Permission, PermissionData.RunTimeClass().ShortClassId },
                { ObjectType.PermissionItem, objectIdGenerator.EnsureTypeId("PermissionItem") },
                { ObjectType.Position, PositionData.RunTimeClass().ShortClassId },
                { ObjectType.PropDefCatalog, PropDefCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.PropDefClassificationTree, objectIdGenerator.EnsureTypeId("PropDefClassificationTree") },
                { ObjectType.PropDefGroup, PropDefGroupData.RunTimeClass().ShortClassId },
                { ObjectType.Property, objectIdGenerator.EnsureTypeId("Property") },
                { ObjectType.PropertyDefinition, PropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.PropertyOwnerScopeItem, objectIdGenerator.EnsureTypeId("PropertyOwnerScopeItem") },
                { ObjectType.PropertySource, PropertySourceData.RunTimeClass().ShortClassId },
                { ObjectType.PropertyValue, objectIdGenerator.EnsureTypeId("PropertyValue") },
                { ObjectType.RabbitMqConfiguration, RabbitMqConfigurationData.RunTimeClass().ShortClassId },
                { ObjectType.RawPropertyValue, objectIdGenerator.EnsureTypeId("RawPropertyValue") },
                { ObjectType.RecordsGroup, RecordsGroupData.RunTimeClass().ShortClassId },
                { ObjectType.Reference, ReferenceData.RunTimeClass().ShortClassId },
                { ObjectType.ReferenceRight, ReferenceRightData.RunTimeClass().ShortClassId },
                { ObjectType.ReferenceSecurity, ReferenceSecurityData.RunTimeClass().ShortClassId },
                { ObjectType.RestrictedList, RestrictedListData.RunTimeClass().ShortClassId },
                { ObjectType.RestrictedListGroupPropertyOwnerItem, objectIdGenerator.EnsureTypeId("RestrictedListGroupPropertyOwnerItem") },
                { ObjectType.RestrictedListRole, objectIdGenerator.EnsureTypeId("RestrictedListRoleItem") },
                { ObjectType.Role, RoleData.RunTimeClass().ShortClassId },
                { ObjectType.RowPropertyDefinition, RowPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.RowPropertyDefinitionItem, RowPropertyDefinitionItemData.RunTimeClass().ShortClassId },
                { ObjectType.RtfPropertyDefinition, RtfPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.RtfPropertyValue, RtfPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.RunTimeClassifierReflection, objectIdGenerator.EnsureTypeId("RunTimeClassifierReflection") },
                { ObjectType.ScopeClassificationTree, objectIdGenerator.EnsureTypeId("ScopeClassificationTree") },
                { ObjectType.ScopeTree, objectIdGenerator.EnsureTypeId("ScopeTree") },
                { ObjectType.SecurityAccessSubject, objectIdGenerator.EnsureTypeId("SecurityAccessSubject") },
                { ObjectType.SecurityElement, objectIdGenerator.EnsureTypeId("SecurityElement") },
                { ObjectType.SecurityManager, objectIdGenerator.EnsureTypeId("SecurityManager") },
                { ObjectType.SecurityTree, objectIdGenerator.EnsureTypeId("SecurityTree") },
                { ObjectType.SerialNumbers, SerialNumbersData.RunTimeClass().ShortClassId },
                { ObjectType.SessionRecordsGroup, SessionRecordsGroupData.RunTimeClass().ShortClassId },
                { ObjectType.SetPropertyDefinition, SetPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.SetPropertyDefinitionItem, SetPropertyDefinitionItemData.RunTimeClass().ShortClassId },
                { ObjectType.SetPropertyValue, SetPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.SimilarCharacters, SimilarCharactersData.RunTimeClass().ShortClassId },
                { ObjectType.SimilarCharactersTable, SimilarCharactersTableData.RunTimeClass().ShortClassId },
                { ObjectType.SimpleCondition, SimpleConditionData.RunTimeClass().ShortClassId },
                { ObjectType.SimpleRowPropertyDefinition, SimpleRowPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.SimpleRowPropertyDefinitionItem, SimpleRowPropertyDefinitionItemData.RunTimeClass().ShortClassId },
                { ObjectType.SslConfiguration, SslConfigurationData.RunTimeClass().ShortClassId },
                { ObjectType.StatisticItem, objectIdGenerator.EnsureTypeId("StatisticItem") },
                { ObjectType.Storage, StorageData.RunTimeClass().ShortClassId },
                { ObjectType.StoredCondition, StoredConditionData.RunTimeClass().ShortClassId },
                { ObjectType.StringAttribute, StringAttributeData.RunTimeClass().ShortClassId },
                { ObjectType.StringPropertyDefinition, StringPropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.StringPropertyValue, StringPropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.StructureConceptRight, objectIdGenerator.EnsureTypeId("StructureConceptRight") },
                { ObjectType.StructureConceptSecurity, StructureConceptSecurityData.RunTimeClass().ShortClassId },
                { ObjectType.StructureRight, objectIdGenerator.EnsureTypeId("StructureRight") },
                { ObjectType.StructureSecurity, objectIdGenerator.EnsureTypeId("StructureSecurity") },
                { ObjectType.Table, objectIdGenerator.EnsureTypeId("Table") },
                { ObjectType.TableCell, objectIdGenerator.EnsureTypeId("TableCell") },
                { ObjectType.TableCellValue, objectIdGenerator.EnsureTypeId("TableCellValue") },
                { ObjectType.TableColumn, objectIdGenerator.EnsureTypeId("TableColumn") },
                { ObjectType.TableColumnDefinition, TableColumnDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.TablePropertyDefinition, TablePropertyDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.TablePropertyDefinitionColumn, TablePropertyDefinitionColumnData.RunTimeClass().ShortClassId },
                { ObjectType.TablePropertyRow, TablePropertyRowData.RunTimeClass().ShortClassId },
                { ObjectType.TablePropertyValue, TablePropertyValueData.RunTimeClass().ShortClassId },
                { ObjectType.TablePropertyValueColumn, objectIdGenerator.EnsureTypeId("TablePropertyValueColumn") },
                { ObjectType.TableRow, objectIdGenerator.EnsureTypeId("TableRow") },
                { ObjectType.TableSettings, TableSettingsData.RunTimeClass().ShortClassId },
                { ObjectType.Ticket, TicketData.RunTimeClass().ShortClassId },
                { ObjectType.TicketConceptAppointer, objectIdGenerator.EnsureTypeId("TicketConceptAppointer") },
                { ObjectType.TicketMessage, TicketMessageData.RunTimeClass().ShortClassId },
                { ObjectType.TicketsLog, objectIdGenerator.EnsureTypeId("TicketsLog") },
                { ObjectType.TicketsLogRecord, TicketsLogRecordData.RunTimeClass().ShortClassId },
                { ObjectType.TicketsManager, TicketsManagerData.RunTimeClass().ShortClassId },
                { ObjectType.TicketStructureItemContextStorage, objectIdGenerator.EnsureTypeId("TicketStructureItemContextStorage") },
                { ObjectType.TimedRecordsGroup, TimedRecordsGroupData.RunTimeClass().ShortClassId },
                { ObjectType.Transaction, objectIdGenerator.EnsureTypeId("Transaction") },
                { ObjectType.TransactionRecordsGroup, TransactionRecordsGroupData.RunTimeClass().ShortClassId },
                { ObjectType.Tree, objectIdGenerator.EnsureTypeId("Tree") },
                { ObjectType.TreeNode, objectIdGenerator.EnsureTypeId("TreeElement") },
                { ObjectType.User, UserData.RunTimeClass().ShortClassId },
                { ObjectType.UserOptions, UserOptionsData.RunTimeClass().ShortClassId },
                { ObjectType.UserOptionsForRestrictedList, objectIdGenerator.EnsureTypeId("UserOptionsForRestrictedList") },
                { ObjectType.UserTableSettings, UserTableSettingsData.RunTimeClass().ShortClassId },
                { ObjectType.Viewpoint, ViewpointData.RunTimeClass().ShortClassId },
                { ObjectType.ViewpointCatalog, ViewpointCatalogData.RunTimeClass().ShortClassId },
                { ObjectType.ViewpointFactoryTable, ViewpointFactoryTableData.RunTimeClass().ShortClassId },
                { ObjectType.Viewpoint2dFactoryTable, Viewpoint2dFactoryTableData.RunTimeClass().ShortClassId },
                { ObjectType.Viewpoint3dFactoryTable, Viewpoint3dFactoryTableData.RunTimeClass().ShortClassId },
                { ObjectType.ViewpointFactoryTableRow, ViewpointFactoryTableRowData.RunTimeClass().ShortClassId },
                { ObjectType.ViewpointGroup, ViewpointGroupData.RunTimeClass().ShortClassId },
                { ObjectType.ViewpointTableDefinition, ViewpointTableDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.AddCatalogRightAsyncOperation, objectIdGenerator.EnsureTypeId("AddCatalogRightAsyncOperation") },
                { ObjectType.AddReferenceRightAsyncOperation, objectIdGenerator.EnsureTypeId("AddReferenceRightAsyncOperation") },
                { ObjectType.ChangeMeasureEntityOfPropertyDefinitionAsyncOperation, objectIdGenerator.EnsureTypeId("ChangeMeasureEntityOfPropertyDefinitionAsyncOperation") },
                { ObjectType.CreateTableAsyncOperation, objectIdGenerator.EnsureTypeId("CreateTableAsyncOperation") },
                { ObjectType.EvaluateFormulaAsyncOperation, objectIdGenerator.EnsureTypeId("EvaluateFormulaAsyncOperation") },
                { ObjectType.EvaluateAppointerFormulaAsyncOperation, objectIdGenerator.EnsureTypeId("EvaluateAppointerFormulaAsyncOperation") },
                { ObjectType.LoadFullTextIndexAsyncOperation, objectIdGenerator.EnsureTypeId("LoadFullTextIndexAsyncOperation") },
                { ObjectType.RecalculateAllRightsAsyncOperation, objectIdGenerator.EnsureTypeId("RecalculateAllRightsAsyncOperation") },
                { ObjectType.RemoveCatalogRightAsyncOperation, objectIdGenerator.EnsureTypeId("RemoveCatalogRightAsyncOperation") },
                { ObjectType.RemoveReferenceRightAsyncOperation, objectIdGenerator.EnsureTypeId("RemoveReferenceRightAsyncOperation") },
                { ObjectType.ResetIsUniquePropertyAsyncOperation, objectIdGenerator.EnsureTypeId("ResetIsUniquePropertyAsyncOperation") },
                { ObjectType.SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation, objectIdGenerator.EnsureTypeId("SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation") },
                { ObjectType.SetIsUniqueInTablePropertyAsyncOperation, objectIdGenerator.EnsureTypeId("SetIsUniqueInTablePropertyAsyncOperation") },
                { ObjectType.SetIsUniquePropertyAsyncOperation, objectIdGenerator.EnsureTypeId("SetIsUniquePropertyAsyncOperation") },
                { ObjectType.UpdateTableAsyncOperation, objectIdGenerator.EnsureTypeId("UpdateTableAsyncOperation") },
                { ObjectType.Session, objectIdGenerator.EnsureTypeId("Session") },
                { ObjectType.FullTextIndex, objectIdGenerator.EnsureTypeId("FullTextIndex") },
                { ObjectType.SessionObjects, objectIdGenerator.EnsureTypeId("SessionObjects") },
                { ObjectType.SessionMetadata, objectIdGenerator.EnsureTypeId("SessionMetadata") },
                { ObjectType.TicketsCategory, objectIdGenerator.EnsureTypeId("TicketsCategory") },
                { ObjectType.UserNotificationOptions, UserNotificationOptionsData.RunTimeClass().ShortClassId },
                { ObjectType.ToastMessage, ToastMessageData.RunTimeClass().ShortClassId },
                { ObjectType.RestrictedListUserOptions, RestrictedListUserOptionsData.RunTimeClass().ShortClassId },
                { ObjectType.BusinessProcess, BusinessProcessData.RunTimeClass().ShortClassId },
                { ObjectType.BusinessProcessDefinition, BusinessProcessDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.FinishEvent, FinishEventData.RunTimeClass().ShortClassId },
                { ObjectType.FinishEventDefinition, FinishEventDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.Gateway, GatewayData.RunTimeClass().ShortClassId },
                { ObjectType.GatewayDefinition, GatewayDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.Lane, LaneData.RunTimeClass().ShortClassId },
                { ObjectType.LaneDefinition, LaneDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.SequenceFlow, SequenceFlowData.RunTimeClass().ShortClassId },
                { ObjectType.SequenceFlowDefinition, SequenceFlowDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.StartEvent, StartEventData.RunTimeClass().ShortClassId },
                { ObjectType.StartEventDefinition, StartEventDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.UserTask, UserTaskData.RunTimeClass().ShortClassId },
                { ObjectType.UserTaskDefinition, UserTaskDefinitionData.RunTimeClass().ShortClassId },
                { ObjectType.BusinessProcessContext, objectIdGenerator.EnsureTypeId("BusinessProcessContext") },
                { ObjectType.TicketStructureItemContext, TicketStructureItemContextData.RunTimeClass().ShortClassId },
                { ObjectType.TicketMigrationManager, objectIdGenerator.EnsureTypeId("TicketMigrationManager") },
                { ObjectType.BusinessProcessDisplayItemStored, BusinessProcessDisplayItemData.RunTimeClass().ShortClassId }
            };
        }
    }
}
