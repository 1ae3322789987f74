namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// Concepts every storage has; see ISessionObjects.GetKnownConcept.
    /// </summary>
    public enum KnownConceptKind : int
    {
        NameAndDescription = 0,
        Element = 1,
        Group = 2,
        Document = 3,
        File = 4,
        Viewpoint = 5,
        Own = 6,
        Code = 7,
        Applicability = 8,
        Materials = 9,
        SortamentExemplars = 10,
        PartLib = 11,
        PartLibComponentLib = 12,
        PartLibComponent = 13,
        PartLibPart = 14,
        PartLibElement = 15,
        PartLibMass = 16,
        PartLibMaterial = 17,
        PartLibMethod = 18,
        PartLibPresentation = 19,
        PartLibCoating = 20,
        PartLibComponentPresentation = 21,
        PartLibSpcSection = 22,
        PartLibHotSpots = 23,
        PartLibHotSpot1 = 24,
        PartLibHotSpot2 = 25,
        PartLibHotSpot3 = 26,
        ManufacturersSuppliers = 27,
        Manufacturer = 28,
        ProductManufacturerSupplier = 29,
        Integration = 30,
        LinkTo1C = 31,
        ExternalObjects = 32,
        Loodsman = 33,
        StandardPartClasses = 34,
        Ticket = 35,
        DynamicValueElementFactoryTableRow = 36,
        LoodsmanDocs = 37,
        CoreExtension = 38,
        AnyNonSecurable = 39,
        Securable = 40,
        SecurableContainer = 41,
        Nameable = 42,
        ViewpointClassification = 43,
        AssemblyClassification = 44,
        PartClassification = 45,
        // 001's name of the elements' concept.
        ElementClassification = Element,
        /// <summary>
        /// A multi-catalogued item; the web data services compare it with an object's type number, so it has that number.
        /// </summary>
        MultiCatalogItem = ObjectType.MultiCatalogedItem,
        /// <summary>
        /// The product concept: what a product's applicability is checked against.
        /// </summary>
        Product = 47,
        /// <summary>
        /// The request concept: the concepts of requests are its sub-concepts.
        /// </summary>
        Request = 48,
    }
}
