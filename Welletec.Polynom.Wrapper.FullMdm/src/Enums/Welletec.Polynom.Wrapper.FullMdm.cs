/*
 * Defines the numeric codes, option flags and contracts that one wrapper layer shares: kinds of
 * API objects, comparison operations and options for each value type, property-collection filters,
 * and states for sessions, transactions, tickets and users. ObjectType is the key that
 * IObjectIdMapper.TryGetShortClassId takes, and the identifier mapper converts between the
 * wrapper's and the engine's identifier types. Every *CompareOperation enum uses the same numbers
 * for the members they have in common, with NullValue at 256 and AnyValue at 257. Most capability
 * interfaces at the end inherit the same base set of API-object, change-notification, subscription
 * and identity interfaces, and each exposes a matching Wrapper* object from another namespace. The
 * logger interfaces take each catalog or group operation as a delegate, along with the details
 * that describe it.
 */
namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Backed by int, with None at 0, so a default or zero-filled field reads as None. The
    /// numbering has gaps (59, 63, 73, 90, 98, 99, 101, 109, 119 and others are absent). Casting
    /// one of those ints gives an unnamed value, for which Enum.IsDefined returns false and
    /// ToString returns just the number.
    /// </summary>
    public enum ObjectType : int
    {
        None = 0,
        User = 1,
        Role = 2,
        AbstractClass = 3,
        Element = 4,
        MeasureEntity = 5,
        MeasureUnit = 6,
        IntegerPropertyDefinition = 7,
        DoublePropertyDefinition = 8,
        StringPropertyDefinition = 9,
        BooleanPropertyDefinition = 10,
        ColorPropertyDefinition = 11,
        OpticPropertyDefinition = 12,
        ImagePropertyDefinition = 13,
        BinaryPropertyDefinition = 14,
        RtfPropertyDefinition = 15,
        DateTimePropertyDefinition = 16,
        EnumPropertyDefinition = 17,
        SetPropertyDefinition = 18,
        PropertyDefinition = 19,
        PropDefGroup = 20,
        Position = 21,
        Department = 22,
        IntegerPropertyValue = 23,
        DoublePropertyValue = 24,
        StringPropertyValue = 25,
        BooleanPropertyValue = 26,
        ColorPropertyValue = 27,
        OpticPropertyValue = 28,
        BinaryPropertyValue = 29,
        ImagePropertyValue = 30,
        RtfPropertyValue = 31,
        EnumPropertyValue = 32,
        SetPropertyValue = 33,
        DateTimePropertyValue = 34,
        PropertyValue = 35,
        LinkDefinitionEnd = 36,
        LinkDefinition = 37,
        Concept = 38,
        Group = 39,
        Catalog = 40,
        TreeNode = 41,
        ClassificationTree = 42,
        PropDefClassificationTree = 43,
        LinkDefClassificationTree = 44,
        ConceptClassificationTree = 45,
        MeasureClassificationTree = 46,
        ScopeTree = 47,
        Reference = 48,
        Link = 49,
        LinkDefGroup = 50,
        SimpleCondition = 51,
        ComplexCondition = 52,
        PropertySource = 53,
        ConceptPropertySource = 54,
        Transaction = 55,
        Property = 56,
        AppointedConcept = 57,
        CreateTableAsyncOperation = 58,
        Table = 60,
        TableColumn = 61,
        TableRow = 62,
        LinkInstance = 64,
        LinkableEndsTree = 65,
        ScopeClassificationTree = 66,
        PropDefCatalog = 67,
        LinkDefCatalog = 68,
        DocumentCatalog = 69,
        DocumentGroup = 70,
        Document = 71,
        File = 72,
        LoadFullTextIndexAsyncOperation = 74,
        Session = 75,
        GuidPropertyDefinition = 76,
        GuidPropertyValue = 77,
        EnumPropertyDefinitionItem = 78,
        StatisticItem = 79,
        OverlappedAppointedConcept = 80,
        SecurityManager = 81,
        SecurityTree = 82,
        ConceptPropertySourceTree = 83,
        Storage = 84,
        ElementLinksTree = 85,
        SessionObjects = 86,
        ReferenceSecurity = 87,
        ReferenceRight = 88,
        StructureSecurity = 89,
        ViewpointCatalog = 91,
        ViewpointGroup = 92,
        Viewpoint = 93,
        StructureConceptSecurity = 94,
        StructureConceptRight = 95,
        OwnedDocument = 96,
        GroupRight = 97,
        StructureRight = 100,
        NamedPropertyOwnerScope = 102,
        TableCell = 103,
        TableCellValue = 104,
        SetIsUniquePropertyAsyncOperation = 105,
        ResetIsUniquePropertyAsyncOperation = 106,
        AddReferenceRightAsyncOperation = 107,
        RemoveReferenceRightAsyncOperation = 108,
        StringAttribute = 110,
        AddCatalogRightAsyncOperation = 111,
        ContractRealization = 112,
        PropertyOwnerScopeItem = 113,
        EventLogRoot = 114,
        TransactionRecordsGroup = 115,
        EventRecord = 116,
        EventLogTree = 117,
        SessionRecordsGroup = 118,
        WideOperation = 120,
        RemoveCatalogRightAsyncOperation = 121,
        License = 122,
        FormulaCatalog = 123,
        FormulaGroup = 124,
        Formula = 125,
        FormulaTree = 126,
        FullTextIndex = 127,
        AppointedFormula = 128,
        FormulaParameter = 129,
        EvaluationPropertyInfo = 130,
        EvaluateAppointerFormulaAsyncOperation = 131,
        EvaluateFormulaAsyncOperation = 132,
        EnumBoolPropertyDefinition = 133,
        EnumBoolItem = 134,
        EnumDoublePropertyDefinition = 136,
        EnumDoubleItem = 137,
        EnumIntPropertyDefinition = 139,
        EnumIntItem = 140,
        EnumStringPropertyDefinition = 142,
        EnumStringItem = 143,
        HierarchicalTableSettings = 145,
        TableColumnDefinition = 146,
        UserTableSettings = 147,
        UpdateTableAsyncOperation = 148,
        Permission = 149,
        PermissionItem = 150,
        SerialNumbers = 151,
        UserOptions = 152,
        DataPatch = 153,
        RunTimeClassifierReflection = 154,
        RecalculateAllRightsAsyncOperation = 155,
        LinkedPropertyInfo = 156,
        TablePropertyDefinition = 157,
        TablePropertyValue = 158,
        TablePropertyDefinitionColumn = 159,
        TablePropertyRow = 160,
        NestedContractPropertySourceWrapper = 161,
        TablePropertyValueColumn = 162,
        SetIsUniqueInTablePropertyAsyncOperation = 163,
        ResetIsUniqueInTablePropertyAsyncOperation = 164,
        SetPropertyDefinitionItem = 165,
        ChangeMeasureEntityOfPropertyDefinitionAsyncOperation = 166,
        SetContractPropertySourceDefaultMeasureUnitForAllValuesAsyncOperation = 167,
        FavoritesCatalog = 168,
        FavoritesGroup = 169,
        FavoritesTree = 170,
        StoredCondition = 171,
        ElementFactory = 172,
        ElementFactoryTable = 173,
        ElementFactoryTableRow = 176,
        ViewpointTableDefinition = 177,
        ViewpointFactoryTable = 178,
        ViewpointFactoryTableRow = 179,
        MultiCatalogedItem = 180,
        Viewpoint2dFactoryTable = 181,
        Viewpoint3dFactoryTable = 182,
        FullTextSearchScope = 200,
        CatalogSecurity = 201,
        GroupSecurity = 202,
        AllStandardReferences = 203,
        IntersectPropertyOwnerScope = 204,
        ExceptPropertyOwnerScope = 205,
        UnionPropertyOwnerScope = 206,
        LinkedWithPropertyOwnerScope = 207,
        SessionMetadata = 208,
        ComparingConditionDefinition = 209,
        ComparingConditionDefinitionEnd = 210,
        ComparingConditionForElement = 211,
        ComparingConditionForPropValue = 212,
        CompatibilityConditionForPropValue = 213,
        CompatibilityConditionForElement = 214,
        JoinPointsCount = 215,
        FullMetaInformation = 216,
        TicketsManager = 217,
        Ticket = 218,
        TicketMessage = 219,
        BusinessProcessCommand = 220,
        TicketStructureItemContextStorage = 221,
        AccountableSecurityElementsContainer = 222,
        ApprovementStage = 223,
        RestrictedList = 224,
        RestrictedListRole = 225,
        RestrictedListGroupPropertyOwnerItem = 226,
        /// <summary>
        /// Marked obsolete, so any reference to this member draws an obsolete warning. The value
        /// 227 stays reserved and is not reused by another member.
        /// </summary>
        [System.Obsolete("Became obsolete in version 24")]
        AdditionalUserOptions = 227,
        UserOptionsForRestrictedList = 228,
        BusinessProcessDisplayItem = 229,
        Numerator = 230,
        NotificationSystem = 231,
        MailNotificationSystem = 232,
        TicketConceptAppointer = 233,
        SimilarCharactersTable = 234,
        SimilarCharacters = 235,
        TicketsLog = 236,
        TicketsLogRecord = 237,
        RabbitMqConfiguration = 238,
        ExternalAuthorization = 239,
        SslConfiguration = 240,
        BaseCatalog = 241,
        BaseGroup = 242,
        BrokerConfiguration = 243,
        ComparingCondition = 244,
        CompatibilityCondition = 245,
        Condition = 246,
        ContractPropertySource = 247,
        EnumBoolPropertyValue = 248,
        EnumDoublePropertyValue = 249,
        EnumIntPropertyValue = 250,
        EnumStringPropertyValue = 251,
        EnumWithDescriptionItem = 252,
        EnumWithDescriptionPropertyDefinition = 253,
        EnumWithDescriptionPropertyValue = 254,
        MultiCatalog = 255,
        MultiGroup = 256,
        RawPropertyValue = 257,
        RecordsGroup = 258,
        RowPropertyDefinition = 259,
        RowPropertyDefinitionItem = 260,
        SecurityAccessSubject = 261,
        SecurityElement = 262,
        SimpleRowPropertyDefinition = 263,
        SimpleRowPropertyDefinitionItem = 264,
        TableSettings = 265,
        TimedRecordsGroup = 266,
        Tree = 267,
        TicketsCategory = 268,
        UserNotificationOptions = 269,
        ToastMessage = 270,
        RestrictedListUserOptions = 271,
        TicketMigrationManager = 272,
        BusinessProcess = 273,
        BusinessProcessDefinition = 274,
        FinishEvent = 275,
        FinishEventDefinition = 276,
        Gateway = 277,
        GatewayDefinition = 278,
        Lane = 279,
        LaneDefinition = 280,
        SequenceFlow = 281,
        SequenceFlowDefinition = 282,
        StartEvent = 283,
        StartEventDefinition = 284,
        UserTask = 285,
        UserTaskDefinition = 286,
        BusinessProcessContext = 287,
        TicketStructureItemContext = 288,
        BusinessProcessItem = 289,
        BusinessProcessDisplayItemStored = 290,
        BusinessProcessItemDefinition = 291,
        /// <summary>
        /// From here through 1080 every name begins with Interface, and the highest concrete kind
        /// before them is 291, so the two groups occupy separate ranges. This block has its own
        /// gaps at 1035, 1036 and 1045.
        /// </summary>
        InterfacePropertyOwner = 1024,
        InterfaceDocumentOwner = 1025,
        InterfaceBaseCatalog = 1026,
        InterfaceBaseGroup = 1027,
        InterfaceStructureItemWithSecurity = 1028,
        InterfaceCatalogWithSecurity = 1029,
        InterfaceGroupWithSecurity = 1030,
        InterfaceConceptAppointer = 1031,
        InterfaceFormulaAppointer = 1032,
        InterfaceLinkScope = 1033,
        InterfaceSerialNumberOwner = 1034,
        InterfaceAbleToHaveClassId = 1037,
        InterfaceAbleToHaveUniqueId = 1038,
        InterfacePropertyOwnerScope = 1039,
        InterfaceContractPropertySource = 1040,
        InterfaceAbleToBeRecent = 1041,
        InterfaceAbleToBeFavorite = 1042,
        InterfaceAbleToHaveId = 1043,
        InterfaceContract = 1044,
        InterfaceAbleToHaveExternalId = 1046,
        InterfaceGroupPropertyOwner = 1047,
        InterfaceAbleToHaveChangeableName = 1048,
        InterfaceAbleToHaveDescription = 1049,
        InterfaceAbleToHaveIcon = 1050,
        InterfaceAbleToHaveName = 1051,
        InterfaceAbsoluteCodeableApiObject = 1052,
        InterfaceAccountableSecurityElementsContainerOwner = 1053,
        InterfaceApplicableApiObject = 1054,
        InterfaceBaseGroupMember = 1055,
        InterfaceBaseGroupOwner = 1056,
        InterfaceCodeableApiObject = 1057,
        InterfaceDeleteableApiObject = 1058,
        InterfaceDepartmentOwner = 1059,
        InterfaceDocumentGroupOwner = 1060,
        InterfaceFavoritesStructureItem = 1061,
        InterfaceFilesOwner = 1062,
        InterfaceFormulaGroupOwner = 1063,
        InterfaceFormulaTargetQualifier = 1064,
        InterfaceGroupOwner = 1065,
        InterfaceLinkable = 1066,
        InterfaceLinkDefGroupOwner = 1067,
        InterfaceLocateableApiObject = 1068,
        InterfaceNumeratorOwner = 1069,
        InterfacePropDefGroupOwner = 1070,
        InterfacePropertyQualifier = 1071,
        InterfacePropertyValueOwner = 1072,
        InterfaceReferenceEntry = 1073,
        InterfaceSearchConditionTargetQualifier = 1074,
        InterfaceSinglePropertyValueOwner = 1075,
        InterfaceStructureItem = 1076,
        InterfaceStructureItemWithTableSettings = 1077,
        InterfaceTicketMessagesOwner = 1078,
        InterfaceViewpointGroupOwner = 1079,
        InterfaceApiObject = 1080,
        /// <summary>
        /// 16384 is 2 to the 14th power, far above the Interface block. The enumerator kinds run
        /// 16384–16391, 16392–16399 are unused, and the scope and file kinds resume at 16400.
        /// </summary>
        SyncOverAsyncOperation = 16384,
        Collection = 16385,
        Callback = 16386,
        CollectionEnumerator = 16387,
        ScopeEnumerator = 16388,
        ScopeItemEnumerator = 16389,
        QueryResultEnumerator = 16390,
        QueryResultGroupingEnumerator = 16391,
        PropertyOwnerScope = 16400,
        ClassificationReferenceGroup = 16401,
        /// <summary>
        /// A file outside the classification; the property search leaves it out of its results.
        /// </summary>
        WithoutClassificationFile = 16402,
        /// <summary>An assembly unit.</summary>
        Assembler = 16403,
    }
    
    /// <summary>
    /// Has only Equal and NotEqual of the ordinary operations. Those two share the numbers 1 and 2
    /// with every other *CompareOperation enum here, so a cast by number keeps their meaning.
    /// </summary>
    public enum OpticCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        /// <summary>
        /// NullValue and AnyValue sit at 256 and 257 in all five *CompareOperation enums, well
        /// above the ordinary operations. A switch over any of them must list these two explicitly,
        /// because no contiguous range of ordinary operations covers them.
        /// </summary>
        NullValue = 256,
        AnyValue = 257,
    }
    
    /// <summary>
    /// Each bit names one optical component to leave out of a comparison, and the bits combine. For
    /// example, IgnoreAmbient | IgnoreEmission is 1 + 32 = 33, and all six together are 63.
    /// </summary>
    [System.Flags()]
    public enum OpticCompareOptions : int
    {
        None = 0,
        IgnoreAmbient = 1,
        IgnoreDiffuse = 2,
        IgnoreSpecular = 4,
        IgnoreShininess = 8,
        IgnoreTransparency = 16,
        IgnoreEmission = 32,
    }
    
    /// <summary>
    /// None is 0, so an unset sort direction is neither Asc nor Desc.
    /// </summary>
    public enum OrderType : int
    {
        None = 0,
        Asc = 1,
        Desc = 2,
    }
    
    /// <summary>
    /// Default equals None (0), so ShowTablePropertyDefinitionColumns is off unless a caller sets
    /// it. Because the two names share a value, ToString on 0 may return either name.
    /// </summary>
    [System.Flags()]
    public enum PropDefClassificationTreeOptions : int
    {
        None = 0,
        ShowTablePropertyDefinitionColumns = 1,
        Default = 0,
    }
    
    /// <summary>
    /// Mixes single bits with named composites. Bits 1 through 262144 are powers of two, and the
    /// later members 524288 through 268435456 are bits 19 through 28. A test such as (value &amp;
    /// ConceptProperties) != 0 is true if any one of the three concept bits is set.
    /// HasFlag(ConceptProperties), by contrast, needs all three.
    /// </summary>
    [System.Flags()]
    public enum PropertyCollectionOptions : int
    {
        /// <summary>
        /// Refers to OwnProperties before its declaration, which enums allow, so it is simply
        /// another name for 4.
        /// </summary>
        OwnNotDeleted = OwnProperties,
        ExcludeReferences = 524288,
        IncludeOwnProperties = 1048576,
        IncludeStatic = 2097152,
        IncludeFromCustomFormats = 4194304,
        None = 0,
        IgnorePropertyValues = 1,
        IgnoreEvents = 2,
        OwnProperties = 4,
        WithValue = 8,
        WithoutValue = 16,
        DisplayedForSelection = 32,
        SetBeforeApplying = 64,
        Unique = 128,
        Mandatory = 256,
        Hidden = 512,
        Indexable = 1024,
        Special = 2048,
        DefaultIfEmpty = 4096,
        LinkedProperties = 8192,
        NonLinkedProperties = 16384,
        DynamicWithValue = 32768,
        DynamicWithoutValue = 65536,
        UsedInModelFamiliesDefault = 131072,
        Public = 262144,
        /// <summary>
        /// 98304 = 32768 + 65536, which is DynamicWithValue | DynamicWithoutValue.
        /// </summary>
        DynamicProperties = 98304,
        /// <summary>
        /// 57344 = 8192 + 16384 + 32768, which is LinkedProperties | NonLinkedProperties |
        /// DynamicWithValue. It does not include DynamicWithoutValue.
        /// </summary>
        ConceptProperties = 57344,
        /// <summary>
        /// 57348 = 57344 + 4, which is ConceptProperties | OwnProperties. Standard below is an
        /// alias of this value.
        /// </summary>
        Default = 57348,
        /// <summary>
        /// 57347 = 57344 + 1 + 2, which is ConceptProperties | IgnorePropertyValues | IgnoreEvents.
        /// It does not include OwnProperties.
        /// </summary>
        OnlyPropertySources = 57347,
        Standard = Default,
        /// <summary>Also the properties the contract gives.</summary>
        IncludeContract = 8388608,
        /// <summary>Also the concrete properties where an abstract one is asked for.</summary>
        IncludeConcreteIfAbstractRequested = 16777216,
        /// <summary>Only the properties the owner itself has a direct effect on.</summary>
        OwnerHasDirectEffect = 33554432,
        /// <summary>Also the properties the owner's contracts give.</summary>
        Contractual = 67108864,
        /// <summary>Also the mandatory properties that are not set automatically.</summary>
        MandatoryNonAuto = 134217728,
        /// <summary>Also the properties of nested owners.</summary>
        Recursive = 268435456,
    }
    
    /// <summary>
    /// A plain enumeration rather than flags: a comparison type holds exactly one of these values,
    /// with None at 0 as the default.
    /// </summary>
    public enum PropertyMixedComparisonType : int
    {
        None = 0,
        Binary = 1,
        BooleanBased = 2,
        Color = 3,
        DateTime = 4,
        TextBased = 5,
        Image = 6,
        Numeric = 7,
        Optical = 8,
        Guid = 9,
        Table = 10,
    }
    
    /// <summary>
    /// Backed by ushort, and its 26 values run 0 through 25 with no gaps. The zero value, and so
    /// the default of an unset field, is Null rather than None; None is 19.
    /// </summary>
    public enum PropertyType : ushort
    {
        None = 19,
        Reference = 20,
        Document = 23,
        Object = 24,
        Formula = 25,
        Null = 0,
        Double = 1,
        String = 2,
        Boolean = 3,
        Color = 4,
        Optic = 5,
        DateTime = 6,
        Image = 7,
        Rtf = 8,
        Enum = 9,
        Set = 10,
        Integer = 11,
        Binary = 12,
        Guid = 13,
        EnumBool = 14,
        EnumDouble = 15,
        EnumInt = 16,
        EnumString = 17,
        Table = 18,
        Chart = 21,
        PropertyGroup = 22
    }
    
    /// <summary>
    /// Backed by byte, so any value added here must stay within 0–255. None at 0 is the default.
    /// </summary>
    public enum Protection : byte
    {
        None = 0,
        Fasteners = 1,
        Details = 2,
        Electrics = 3,
        Materials = 4,
        Technological = 5,
    }
    
    /// <summary>
    /// Numerically identical to StringCompareOperation member for member, including Iso13399 at
    /// 13399. A value cast from one to the other keeps its name.
    /// </summary>
    public enum RtfCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        StartsWith = 7,
        EndsWith = 8,
        Match = 9,
        Iso13399 = 13399,
        NullValue = 256,
        AnyValue = 257,
    }
    
    /// <summary>
    /// CaseSensitive is the lowest bit; None leaves it clear.
    /// </summary>
    [System.Flags()]
    public enum RtfCompareOptions : int
    {
        None = 0,
        CaseSensitive = 1,
    }
    
    /// <summary>
    /// None at 0 is the default, and the three tree kinds follow as 1, 2 and 3.
    /// </summary>
    public enum ScopeTreeKind : int
    {
        None = 0,
        ManagedScopes = 1,
        Concepts = 2,
        References = 3,
    }
    
    /// <summary>
    /// Default is 7, which is ShowMembers | ShowCatalogs | ShowGroups (1 + 2 + 4), so the default
    /// shows all three.
    /// </summary>
    [System.Flags()]
    public enum ScopeTreeOptions : int
    {
        None = 0,
        ShowMembers = 1,
        ShowCatalogs = 2,
        ShowGroups = 4,
        Default = 7,
    }
    
    /// <summary>
    /// The bits combine; for example, Exclusive | User is 1 + 4 = 5.
    /// </summary>
    [System.Flags()]
    public enum SessionOptions : int
    {
        None = 0,
        Exclusive = 1,
        SplitLicenses = 2,
        /// <summary>A session of a signed-in user.</summary>
        User = 4,
    }
    
    /// <summary>
    /// Backed by byte with Opened at 0, so a zero-filled field reads as Opened rather than as an
    /// unknown result.
    /// </summary>
    public enum SessionRecordsGroupResult : byte
    {
        Opened = 0,
        Closed = 1,
        Failed = 2,
    }
    
    /// <summary>
    /// Has the operations 0 through 6 plus NullValue and AnyValue, but none of StartsWith,
    /// EndsWith, Match or Iso13399. Casting those numbers from StringCompareOperation gives unnamed
    /// values here.
    /// </summary>
    public enum SetCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        NullValue = 256,
        AnyValue = 257,
    }
    
    /// <summary>
    /// The bits combine: CaseSensitive | PartialEntry is 3.
    /// </summary>
    [System.Flags()]
    public enum SetCompareOptions : int
    {
        None = 0,
        CaseSensitive = 1,
        PartialEntry = 2,
    }
    
    /// <summary>
    /// Shares numbers with RtfCompareOperation, and for 0 through 6, 13399, 256 and 257 also with
    /// TextBasedCompareOperation.
    /// </summary>
    public enum StringCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        StartsWith = 7,
        EndsWith = 8,
        Match = 9,
        Iso13399 = 13399,
        NullValue = 256,
        AnyValue = 257,
    }
    
    [System.Flags()]
    public enum StringCompareOptions : int
    {
        None = 0,
        CaseSensitive = 1,
    }
    
    /// <summary>
    /// Skips 7 through 9, so StartsWith, EndsWith and Match have no counterpart here, while
    /// Iso13399 keeps the value 13399.
    /// </summary>
    public enum TextBasedCompareOperation : int
    {
        None = 0,
        Equal = 1,
        NotEqual = 2,
        Contains = 3,
        NotContains = 4,
        IsContained = 5,
        IsNotContained = 6,
        Iso13399 = 13399,
        NullValue = 256,
        AnyValue = 257,
    }
    
    /// <summary>
    /// Has the same two bits as SetCompareOptions, with equal values.
    /// </summary>
    [System.Flags()]
    public enum TextBasedCompareOptions : int
    {
        None = 0,
        CaseSensitive = 1,
        PartialEntry = 2,
    }
    
    /// <summary>
    /// Backed by byte, with None at 0 as the default.
    /// </summary>
    public enum TicketMessageType : byte
    {
        None = 0,
        Comment = 1,
        SystemEvent = 2,
    }
    
    public enum TicketNature : byte
    {
        None = 0,
        Addition = 1,
        Changing = 2,
        Deletion = 3,
    }
    
    /// <summary>
    /// The values rise from Low (1) to Maximum (4), so numeric comparison follows the order of
    /// declaration. None (0) sorts below Low.
    /// </summary>
    public enum TicketPriority : byte
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3,
        Maximum = 4,
    }
    
    /// <summary>
    /// Backed by byte, with values 1 through 7 after None. Their numeric order is only the order of
    /// declaration.
    /// </summary>
    public enum TicketStatus : byte
    {
        None = 0,
        Inactive = 1,
        Canceled = 2,
        Active = 3,
        Returned = 4,
        Rejected = 5,
        Completed = 6,
        ConditionallyClosed = 7,
    }
    
    /// <summary>
    /// Undefined at 0 is what a zero-filled field reads as, before either Commited or RolledBack is
    /// stored.
    /// </summary>
    public enum TransactionRecordsGroupResult : byte
    {
        Undefined = 0,
        Commited = 1,
        RolledBack = 2,
    }
    
    /// <summary>
    /// Default equals Name (1), so ToString on 1 may give either name. A filter on name and code
    /// would be Name | Code = 5.
    /// </summary>
    [System.Flags()]
    public enum TreeFilterOptions : int
    {
        None = 0,
        Name = 1,
        Description = 2,
        Code = 4,
        AbsoluteCode = 8,
        ClassIdentifier = 16,
        Default = 1,
    }
    
    /// <summary>
    /// Normal at 0 is the default, so an unset status reads as Normal.
    /// </summary>
    public enum UserStatus : int
    {
        Normal = 0,
        Blocked = 1,
        Dismissed = 2,
    }
    
    /// <summary>
    /// Backed by byte with StepAp203 at 0, so a zero-filled field reads as that format rather than
    /// as none. There is no None member.
    /// </summary>
    public enum ViewpointFileFormat : byte
    {
        StepAp203 = 0,
        Vrml = 1,
        Acis = 2,
        Parasolid = 3,
        Iges = 4,
        Stl = 5,
        Kompas3D = 6,
        Jt = 7,
        C3D = 8,
        StepAp242 = 9,
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Each method receives the catalog operation as a delegate, together with the catalog and the
    /// values that describe the change. The generic TCatalog keeps the concrete catalog type, so
    /// the delegate can take that same type.
    /// </summary>
    public interface IBaseCatalogLogger
    {
        /// <summary>
        /// The delegate's parameters match catalog, oldValue and newValue in type and order. It
        /// therefore accepts exactly the three values passed alongside it.
        /// </summary>
        void LogPropertyEditing<T, TCatalog>(System.Action<TCatalog, T, T> propertyEditingAction, TCatalog catalog, string displayPropertyName, T oldValue, T newValue) where TCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
        void LogPropertyEditingWithoutValues<T, TCatalog>(System.Action<TCatalog, T, T> propertyEditingAction, TCatalog catalog, string displayPropertyName, T oldValue, T newValue) where TCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
        void LogAddAppointedConcept<TCatalog>(System.Action action, TCatalog catalog, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept concept, Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference reference) where TCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
        /// <summary>
        /// The only member of this interface that returns a value: a bool, the same type as the
        /// Func&lt;bool&gt; it takes.
        /// </summary>
        bool LogRemoveAppointedConcept<TCatalog>(System.Func<bool> func, TCatalog catalog, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept concept, Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference reference) where TCatalog : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
    }
    
    /// <summary>
    /// Mirrors IBaseCatalogLogger for nodes constrained to IBaseGroup. It adds members for
    /// deleting, moving, creating, copying, multi-classification membership and recursive
    /// evaluation.
    /// </summary>
    public interface IBaseGroupLogger
    {
        void LogPropertyEditing<TValue, TCatalogNode>(System.Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue) where TCatalogNode : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
        void LogPropertyEditingWithoutValues<TValue, TCatalogNode>(System.Action<TCatalogNode, TValue, TValue> propertyEditingAction, TCatalogNode catalogNode, string displayPropertyName, TValue oldValue, TValue newValue) where TCatalogNode : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
        void LogDeleting(System.Action deletingAction, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup baseGroup);
        /// <summary>
        /// The delegate takes only the node, while the old and new parent names come as strings.
        /// </summary>
        void LogMoving<TCatalogNode>(System.Action<TCatalogNode> action, TCatalogNode catalogNode, string oldParentName, string newParentName) where TCatalogNode : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
        /// <summary>
        /// Returns the TCatalogNode type that creatingFunc produces. The reference parameter
        /// defaults to null, so callers may omit it.
        /// </summary>
        TCatalogNode LogCreating<TCatalogNode>(System.Func<TCatalogNode> creatingFunc, Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences.IReference reference = null) where TCatalogNode : Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup;
        /// <summary>
        /// The delegate maps one IBaseGroup to another, and baseGroup is passed alongside it.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup LogCopying(System.Func<Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup> copyingFunc, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup baseGroup);
        /// <summary>
        /// Returns the IMultiCatalogedItem type produced by func, with the target multi-group and
        /// the property owner given for the record.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem LogMultiClassificationElementAdding(System.Func<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiCatalogedItem> func, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup multiGroup, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner groupPropertyOwner);
        void LogMultiClassificationElementRemoving(System.Action action, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup multiGroup, Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IGroupPropertyOwner groupPropertyOwner);
        void LogRecursivePropertiesEvaluating(System.Action action, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroup baseGroup);
    }
    
    /// <summary>
    /// Backed by int, with eight names on four values: Nothing equals None (0), Write and
    /// ReadAndWrite equal ReadWrite (2), and Administer equals CreatingDeleting (3). Because the
    /// names share values, ToString and Enum.GetName may return any name of a shared value. The
    /// four values rise in step from 0 to 3.
    /// </summary>
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldNotBeGenerated)]
    public enum RightLevel : int
    {
        None = 0,
        Read = 1,
        ReadWrite = 2,
        CreatingDeleting = 3,
        Nothing = None,
        Write = ReadWrite,
        ReadAndWrite = ReadWrite,
        Administer = CreatingDeleting,
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers
{
    /// <summary>
    /// Converts between the wrapper-level ApiObjectIdentifier and the engine-level
    /// CoreObjectIdentifier in both directions. It also derives an ApiObjectIdentifier from any
    /// IIdentificable, and maps an ObjectType to a short class id.
    /// </summary>
    public interface IObjectIdMapper
    {
        /// <summary>
        /// Follows the Try pattern: the bool says whether the mapping exists. The caller should
        /// read shortClassId only when it is true.
        /// </summary>
        bool TryGetShortClassId(Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectType apiObjectType, out short shortClassId);
        Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier ToCoreIdentifier(Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier apiObjectIdentifier);
        Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier GetFullMdmApiObjectIdentifier(Welletec.Polynom.Engine.Common.Interfaces.IIdentificable identificable);
        Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier ToFullMdmApiObjectIdentifier(Welletec.Polynom.Engine.Common.Identificable.CoreObjectIdentifier coreObjectIdentifier);
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.Helpers.Locations
{
    /// <summary>
    /// A single-method strategy: it turns a location string plus LocateWrapperOptions into an
    /// ILocateableApiObject.
    /// </summary>
    public interface ILocateStrategy
    {
        Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject Locate(string location, Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider.LocateWrapperOptions options);
    }
}

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Inherits the base set shared by the capability interfaces below: a name, IApiObject,
    /// IApiEntity, INotifyPropertyChanged, publisher and subscription membership, and identity.
    /// Implementers must satisfy all of them.
    /// </summary>
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToBeFavorite : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Tagged as a derived attribute and declared get-only, so this interface gives no way to
        /// set it.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.DerivedAttribute)]
        bool IsInFavorites
        {
            get;
        }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites.IAbleToBeFavorite WrapperAbleToBeFavorite
        {
            get;
        }

        /// <summary>
        /// Tagged with OperationOptions.Unsafe. CanMoveTo below takes the same target type and
        /// returns a bool.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void MoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem targetStructureItem);
        bool CanMoveTo(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFavoritesStructureItem targetStructureItem);
    }

    /// <summary>
    /// Adds nothing to the shared base set except the Wrapper* object from another namespace.
    /// </summary>
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToBeRecent : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        Welletec.Polynom.Wrapper.Security.Extensions.Model.Recent.IAbleToBeRecent WrapperAbleToBeRecent
        {
            get;
        }

    }

    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveChangeableName : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// The new modifier hides the inherited Name, so access through this interface reaches the
        /// get/set version. A reference typed as IAbleToHaveName still sees the inherited member.
        /// </summary>
        new string Name
        {
            get;set;
        }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName
        {
            get;
        }

    }

    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveClassId : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Tagged as a plain attribute, and settable through this interface.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        string ClassId
        {
            get;set;
        }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds.IAbleToHaveClassId WrapperAbleToHaveClassId
        {
            get;
        }

        /// <summary>
        /// Tagged with OperationOptions.Unsafe and takes no arguments.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        void RecalculateUniqueIdForInheritors();
        string GetEffectiveClassId();
    }

    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveDescription : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Carries both an IsRtf generation option and a Role member type, unlike the
        /// attribute-tagged members elsewhere.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.IsRtf)]
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Role)]
        string Description
        {
            get;set;
        }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription
        {
            get;
        }

    }

    /// <summary>
    /// Unlike the other interfaces here, it inherits nothing and has a single method returning a
    /// string.
    /// </summary>
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveElementFactoryLocation
    {
        string GetElementFactoryLocation();
    }

    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptionsAttribute(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IAbleToHaveExternalId : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable
    {
        /// <summary>
        /// Declared get-only as a Guid, so through this interface the id can be read but not
        /// assigned.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaMemberType(Welletec.Polynom.Wrapper.FullMdm.Attributes.MemberTypes.Attribute)]
        System.Guid ExternalId
        {
            get;
        }

        Welletec.Polynom.Wrapper.Security.Extensions.Model.IAbleToHaveExternalId WrapperAbleToHaveExternalId
        {
            get;
        }

    }
}
