/*
 * Holds the text keys that the exchange-file export shares: identifiers, names and codes for
 * references, catalogs, groups, concepts, properties, links, documents, viewpoints, component
 * constructor rows and measure units. Every member is a public static field on an abstract class,
 * so callers read each one as Const.NAME and never create an instance. Besides plain keys it holds
 * the separator for packed values, two date formats and a single integer value.
 */
namespace Welletec.Polynom.ExchangeFileExport
{
    /// <summary>
    /// Abstract and made only of static fields, so it works as a namespace for keys. Each value is
    /// read through the type name, and one assignment to a field changes it for every reader in the
    /// process.
    /// </summary>
    public abstract class Const
    {
        /// <summary>
        /// Примечание
        /// </summary>
        public static string NOTE = "NOTE";

        public static string GUIDINTERNAL = "GUIDINTERNAL";

        /// <summary>
        /// IDEXTERNAL_OBJ opens a family of keys that share the IDEXTERNAL_ prefix (CATALOGS,
        /// GROUPS, REFERENCE, the OBJ1 and OBJ2 pair and the component constructor ones). A search
        /// for that prefix finds all of them.
        /// </summary>
        public static string IDEXTERNAL_OBJ = "IDEXTERNAL_OBJ";

        public static string REFERENCE = "REFERENCE";

        /// <summary>
        /// CATALOGS and IDEXTERNAL_CATALOGS, and likewise GROUPS and IDEXTERNAL_GROUPS below, come
        /// in pairs whose values differ only by that prefix.
        /// </summary>
        public static string CATALOGS = "CATALOGS";

        public static string IDEXTERNAL_CATALOGS = "IDEXTERNAL_CATALOGS";

        public static string CATALOGCONCEPT = "CATALOGCONCEPT";

        public static string GROUPS = "GROUPS";

        public static string IDEXTERNAL_GROUPS = "IDEXTERNAL_GROUPS";

        public static string VIEWPOINTSTEMPLATES = "VIEWPOINTSTEMPLATES";

        public static string CONCEPTS = "CONCEPTS";

        public static string COMPONENTCONSTRUCTORTABLEROWS = "COMPONENTCONSTRUCTORTABLEROWS";

        public static string COMPONENTCONSTRUCTORTABLE = "COMPONENTCONSTRUCTORTABLE";

        public static string CODE = "CODE";

        public static string NAME = "NAME";

        /// <summary>
        /// The field names carry a TYPE prefix, but the values are just "2D" and "3D". Any text
        /// compared against them must use the values, not the field names.
        /// </summary>
        public static string TYPE2D = "2D";

        public static string TYPE3D = "3D";

        public static string ELEMENTS = "ELEMENTS";

        public static string DESCRIPTION = "DESCRIPTION";

        public static string DESIGNATION = "DESIGNATION";

        public static string CREATEDATE = "CREATEDATE";

        public static string DOCUMENTS = "DOCUMENTS";

        public static string GROUPMETA = "GROUPMETA";

        /// <summary>
        /// Разделитель
        /// </summary>
        public static string Separator = "#$#";

        public static string ENTRY = "ENTRY";

        public static string CLASSID = "CLASSID";

        public static string VIEWPOINTS = "VIEWPOINTS";

        /// <summary>
        /// PROPERTY_, OWNPROPERTY_, UNIT_ and PROPERTYLINK_ end in an underscore, unlike most keys
        /// here. Text appended to them therefore keeps that underscore between the two parts.
        /// </summary>
        public static string PROPERTY_ = "PROPERTY_";

        public static string OWNCONCEPTS = "OWNCONCEPTS";

        public static string OWNPROPERTY_ = "OWNPROPERTY_";

        public static string UNIT_ = "UNIT_";

        public static string PROPERTYLINK_ = "PROPERTYLINK_";

        /// <summary>
        /// @Own
        /// </summary>
        public static string OwnConceptCode = "@Own";

        /// <summary>
        /// The day comes first, then the month, separated by dots, followed by a four-digit year.
        /// HH gives a 24-hour clock. DateTimeFormat below is the same pattern without the time
        /// part. Text in either pattern has to be parsed with the exact format, because reading it
        /// with a month-first culture swaps the day and the month.
        /// </summary>
        public static string DateTimeFormatWithTime = "dd.MM.yyyy HH:mm:ss";

        public static string DateTimeFormat = "dd.MM.yyyy";

        /// <summary>
        /// CONCEPTSPROPERTIES through PUSEDINMODELFAMILIESDEFAULT form one run of keys tied to
        /// concept properties: codes, defaults, names and a series of flag keys.
        /// </summary>
        public static string CONCEPTSPROPERTIES = "CONCEPTSPROPERTIES";

        public static string CONCEPT_CODE = "CONCEPT_CODE";

        public static string PROPERTY_CODE = "PROPERTY_CODE";

        public static string ABSOLUTE_CODE = "ABSOLUTECODE";

        public static string DEFAULTVALUE = "DEFAULTVALUE";

        public static string DEFAULTUNIT = "DEFAULTUNIT";

        public static string NAMEINCONCEPT = "NAMEINCONCEPT";

        public static string NAMEINTABLE = "NAMEINTABLE";

        /// <summary>
        /// The keys from PDEFAULTIFEMPTY to PUSEDINMODELFAMILIESDEFAULT all start with P followed
        /// by a word in upper case. PPROTECTED, PPUBLIC, PUNIQUEINTABLE and PDISPLAYALLSIZES
        /// further down follow the same pattern.
        /// </summary>
        public static string PDEFAULTIFEMPTY = "PDEFAULTIFEMPTY";

        public static string PSPECIAL = "PSPECIAL";

        public static string PHIDDEN = "PHIDDEN";

        public static string PMANDATORY = "PMANDATORY";

        public static string PUNIQUE = "PUNIQUE";

        public static string PINDEXABLE = "PINDEXABLE";

        public static string PADDITIONAL = "PADDITIONAL";

        public static string PSHOWFORSELECTION = "PSHOWFORSELECTION";

        public static string PSETBEFOREAPPLYING = "PSETBEFOREAPPLYING";

        public static string PUSEDINMODELFAMILIESDEFAULT = "PUSEDINMODELFAMILIESDEFAULT";

        /// <summary>
        /// TableNameCONCEPTS holds the same text as CONCEPTS. A string comparison treats the two as
        /// one key, whichever field the code uses.
        /// </summary>
        public static string TableNameCONCEPTS = "CONCEPTS";

        public static string CONCEPT = "CONCEPT";

        public static string SUPERCONCEPT_CODE = "SUPERCONCEPT_CODE";

        public static string FILES = "FILES";

        public static string FILE = "FILE";

        public static string DOCUMENT = "DOCUMENT";

        public static string PATH = "PATH";

        public static string FORMULAS = "FORMULAS";

        public static string ELEMENTSCONCEPTSPROPERTIES = "ELEMENTSCONCEPTSPROPERTIES";

        public static string IDEXTERNAL_COMPONENTLIBRARYROW = "IDEXTERNAL_COMPONENTLIBRARYROW";

        public static string FOLDER = "FOLDER";

        public static string BODY = "BODY";

        public static string PARAMETERS = "PARAMETERS";

        /// <summary>
        /// Every SOURCE key from here down to SOURCESCOPE has a DESTINATION twin with the same
        /// suffix. The pattern repeats later for DIRECTION, NUMPOINTS, PROPERTIES, SCOPEPROPERTY
        /// and OPTIONS. Adding a key on one side without its twin breaks that symmetry.
        /// </summary>
        public static string SOURCENAME = "SOURCENAME";

        public static string SOURCERELATION = "SOURCERELATION";

        public static string SOURCEDESCRIPTION = "SOURCEDESCRIPTION";

        public static string SOURCE_END_CODE = "SOURCE_END_CODE";

        public static string SOURCEMULTIPLICITY = "SOURCEMULTIPLICITY";

        public static string SOURCEAGGREGATION = "SOURCEAGGREGATION";

        public static string SOURCESCOPE = "SOURCESCOPE";

        public static string DESTINATIONNAME = "DESTINATIONNAME";

        public static string DESTINATIONRELATION = "DESTINATIONRELATION";

        public static string DESTINATIONDESCRIPTION = "DESTINATIONDESCRIPTION";

        public static string DESTINATION_END_CODE = "DESTINATION_END_CODE";

        public static string DESTINATIONMULTIPLICITY = "DESTINATIONMULTIPLICITY";

        public static string DESTINATIONAGGREGATION = "DESTINATIONAGGREGATION";

        public static string DESTINATIONSCOPE = "DESTINATIONSCOPE";

        public static string PREFIX = "PREFIX";

        public static string TABLENAME = "TABLENAME";

        public static string LINKSDEFINITIONS = "LINKSDEFINITIONS";

        public static string LINK_END_CODE = "LINK_END_CODE";

        public static string CP_CODE = "CP_CODE";

        public static string LINKS = "LINKS";

        /// <summary>
        /// The OBJ1 and OBJ2 keys carry the identifier and the code for each of two objects as
        /// separate keys.
        /// </summary>
        public static string IDEXTERNAL_OBJ1 = "IDEXTERNAL_OBJ1";

        public static string CODE_OBJ1 = "CODE_OBJ1";

        public static string LINK_END_OBJ1 = "LINK_END_OBJ1";

        public static string IDEXTERNAL_OBJ2 = "IDEXTERNAL_OBJ2";

        public static string CODE_OBJ2 = "CODE_OBJ2";

        public static string PROPERTIES = "PROPERTIES";

        public static string MEASUREENTITY = "MEASUREENTITY";

        public static string LOV = "LOV";

        public static string PROPERTYLINKS = "PROPERTYLINKS";

        /// <summary>
        /// LINKPROPERTY_ and PROPERTYLINK_ use the same two words in the opposite order. They are
        /// distinct keys and do not match each other.
        /// </summary>
        public static string LINKPROPERTY_ = "LINKPROPERTY_";

        public static string MULTIPLECLASSIFICATION = "MULTIPLECLASSIFICATION";

        public static string TYPE = "TYPE";

        public static string PPROTECTED = "PPROTECTED";

        public static string PPUBLIC = "PPUBLIC";

        public static string PISUSEDINPFGENERATION = " PISUSEDINPFGENERATION";

        public static string CONCEPTSINHERITANCE = "CONCEPTSINHERITANCE";

        public static string TABLESETTINGS = "TABLESETTINGS";

        public static string CONCEPTSPROPERTYCODES = "CONCEPTSPROPERTYCODES";

        public static string UNIT = "UNIT";

        public static string CATALOGTABLESETTINGS = "CATALOGTABLESETTINGS";

        public static string TABLEVALUECODE = "TABLEVALUECODE";

        public static string PROPERTIESTABLEVALUES = "PROPERTIESTABLEVALUES";

        public static string CONTRACT_CODE = "CONTRACT_CODE";

        public static string CONTRACTSPROPERTIES = "CONTRACTSPROPERTIES";

        public static string TABLE_CODE = "TABLE_CODE";

        public static string PROPERTIESTABLECOLUMNS = "PROPERTIESTABLECOLUMNS";

        public static string PUNIQUEINTABLE = "PUNIQUEINTABLE";

        public static string CATALOGMETA = "CATALOGMETA";

        public static string COMPATIBILITY = "COMPATIBILITY";

        public static string LINK_CODE = "LINK_CODE";

        public static string SOURCEDIRECTION = "SOURCEDIRECTION";

        public static string SOURCENUMPOINTS = "SOURCENUMPOINTS";

        public static string DESTINATIONDIRECTION = "DESTINATIONDIRECTION";

        public static string DESTINATIONNUMPOINTS = "DESTINATIONNUMPOINTS";

        public static string SOURCEPROPERTIES = "SOURCEPROPERTIES";

        public static string COMPARISONOPERATION = "COMPARISONOPERATION";

        public static string COMPARISONOPERATIONOPTIONS = "COMPARISONOPERATIONOPTIONS";

        public static string DESTINATIONPROPERTIES = "DESTINATIONPROPERTIES";

        public static string MANDATORY = "MANDATORY";

        public static string SOURCESCOPEPROPERTY = "SOURCESCOPEPROPERTY";

        public static string DESTINATIONSCOPEPROPERTY = "DESTINATIONSCOPEPROPERTY";

        public static string SOURCEOPTIONS = "SOURCEOPTIONS";

        public static string DESTINATIONOPTIONS = "DESTINATIONOPTIONS";

        public static string RESTRICTIVELISTS = "RESTRICTIVELISTS";

        public static string ISREVERSEORDER = "ISREVERSEORDER";

        public static string COMPONENTLIBRARY = "COMPONENTCONSTRUCTOR";

        /// <summary>
        /// The only int field in the class; every other member is a string.
        /// </summary>
        public static int CountColumnsToOverflow = 1500;

        public static string IDEXTERNAL_REFERENCE = "IDEXTERNAL_REFERENCE";

        /// <summary>
        /// MEASUREUNIT through MEASUREENTITY_CODE are the keys for measure units and their entity.
        /// </summary>
        public static string MEASUREUNIT = "MEASUREUNIT";

        public static string ISBASIC = "ISBASIC";

        public static string FROMBASICFACTOR = "FROMBASICFACTOR";

        public static string FROMBASICOFFSET = "FROMBASICOFFSET";

        public static string CODEOKEI = "CODEOKEI";

        public static string INTERNATIONALDESIGNATIONOKEI = "INTERNATIONALDESIGNATIONOKEI";

        public static string LITERALDESIGNATION = "LITERALDESIGNATION";

        public static string INTERNATIONALLITERALDESIGNATION = "INTERNATIONALLITERALDESIGNATION";

        public static string MEASUREENTITY_CODE = "MEASUREENTITY_CODE";

        public static string PDISPLAYALLSIZES = "PDISPLAYALLSIZES";

        /// <summary>
        /// This value differs from COMPONENTCONSTRUCTORTABLEROWS only by letter case. An ordinal
        /// comparison keeps them apart, while a comparison that ignores case treats them as equal.
        /// </summary>
        public static string ComponentConstructorTableRows = "ComponentConstructorTableRows";

        public static string IDEXTERNAL_COMPONENTCONSTRUCTORROW = "IDEXTERNAL_COMPONENTCONSTRUCTORROW";

        public static string COMPONENTCONSTRUCTORROW = "COMPONENTCONSTRUCTORROW";

        public static string VIEWPOINTTYPE = "VIEWPOINTTYPE";

        public static string IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINTTEMPLATE = "IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINTTEMPLATE";

        public static string IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINT = "IDEXTERNAL_COMPONENTCONSTRUCTORVIEWPOINT";

        /// <summary>
        /// The field names are in mixed case, but the values of this field and the next are upper
        /// case.
        /// </summary>
        public static string Viewpoints2DConcepts = "VIEWPOINTS2DCONCEPTS";

        public static string Viewpoints3DConcepts = "VIEWPOINTS3DCONCEPTS";
    }
}
