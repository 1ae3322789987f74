namespace Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Enums
{
    /// <summary>
    /// Тип объекта.
    /// Значение совпадает с кодом типа объекта API каталога (ObjectType), поэтому приведение
    /// между ними сохраняет тип.
    /// </summary>
    public enum IdentifiableObjectType
    {
        None = 0,
        User = 1,
        Role = 2,
        Element = 4,
        MeasureEntity = 5,
        MeasureUnit = 6,
        DoublePropertyDefinition = 8,
        StringPropertyDefinition = 9,
        ColorPropertyDefinition = 11,
        OpticPropertyDefinition = 12,
        ImagePropertyDefinition = 13,
        BinaryPropertyDefinition = 14,
        RtfPropertyDefinition = 15,
        DateTimePropertyDefinition = 16,
        EnumPropertyDefinition = 17,
        SetPropertyDefinition = 18,
        Position = 21,
        StringPropertyValue = 25,
        PropertyValue = 35,
        LinkDefinitionEnd = 36,
        Concept = 38,
        Group = 39,
        LinkDefGroup = 50,
        TableColumn = 61,
        LinkInstance = 64,
        Document = 71,
        File = 72,
        GuidPropertyDefinition = 76,
        ViewpointGroup = 92,
        Viewpoint = 93,
        TransactionRecordsGroup = 115,
        SessionRecordsGroup = 118,
        Formula = 125,
        AppointedFormula = 128,
        EnumBoolPropertyDefinition = 133,
        EnumDoublePropertyDefinition = 136,
        EnumIntPropertyDefinition = 139,
        EnumStringPropertyDefinition = 142,
        Permission = 149,
        TablePropertyDefinition = 157,
        MultiCatalogedItem = 180,
        ComparingConditionDefinitionEnd = 210,
        Ticket = 218,
        TicketMessage = 219,
        BusinessProcessCommand = 220,
        MultiCatalog = 255,

        /// <summary>
        /// Другие имена типов API каталога: запрос объекта с таким типом получает объект этого типа.
        /// </summary>
        ApiElement = Element,
        ContractElement = Element,
        IntPropertyDefinition = 7,
        BoolPropertyDefinition = 10,
        PROPDEFGROUP = 20,
        PropertyDefinitionGroup = PROPDEFGROUP,
        TableCoreElement = 176,
        MultiClassificationObject = MultiCatalogedItem,
        PolynomMcoElement = MultiCatalogedItem,
        StandardAppendix = MultiCatalogedItem,

        /// <summary>
        /// Типы без кода в API каталога.
        /// </summary>
        Unknown = 20000,
        ApplicationOptions = 20001,
        AppointedMember = 20002,
        CatalogItem = 20003,
        ClassifierItem = 20004,
        CLASS = 20005,
        DocumentNumber = 20006,
        DomainClass = 20007,
        EnumValue = 20008,
        FileDataProperty = 20009,
        FilePropertyDefinition = 20010,
        Filter = 20011,
        Image = 20012,
        Mapping = 20013,
        Node = 20014,
        OrganusationStructure = 20015,
        PropertyOwnerSearchArea = 20016
    }
}
