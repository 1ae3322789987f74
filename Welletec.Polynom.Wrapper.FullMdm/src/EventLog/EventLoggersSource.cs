/*
 * Gives one session a single point of access to its event loggers. The constructor builds one
 * EventLogger from both registries, and every logger shares it. Most loggers receive that
 * EventLogger directly. Some receive this source itself. The free-form AddRecord methods and the
 * IsLoggingEnabled switch also go straight to it. Each typed logger sits in a nullable field, is
 * built on the first read of its property, and is then reused. The switch reads the transaction
 * logger's open count, so transactions begun through TransactionLogger block changes to logging
 * until they are committed or rolled back.
 */
using System;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.EventLogRecords;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.EventLog.Exceptions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using ViewpointGroupSecurityLogger = Welletec.Dorviren.Wrapper.FullMdm.EventLog.ViewpointGroupSecurityLogger;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Holds the loggers of one session; all of them write through one <see cref="EventLogger"/>.
    /// Each logger is made on first use, when the storage's concepts are loaded.
    /// </summary>
    public class EventLoggersSource
    {
        /// <summary>
        /// Every logger built below is given this one instance, directly or through this source.
        /// Records from all of them therefore go to the same place and share its IsLoggingEnabled
        /// state.
        /// </summary>
        private readonly EventLogger _logger;
        /// <summary>
        /// Kept only to read OwnConcept and CommonModelRegistry when a logger that needs them is
        /// first built.
        /// </summary>
        private readonly IPropertiesModelRegistry _propertiesModelRegistry;

        /// <summary>
        /// Each of these fields stays null until its property below is first read, and the same
        /// instance is handed out after that. A null field therefore means that logger has not been
        /// used through this source.
        /// </summary>
        private AccessControlLogger _accessControlLogger;
        private CatalogLogger _catalogLogger;
        private CatalogSecurityLogger _catalogSecurityLogger;
        private ComparingConditionDefinitionLogger _comparingConditionDefinitionLogger;
        private ConceptAppointerLogger _conceptAppointerLogger;
        private ConceptLogger _conceptLogger;
        private DepartmentLogger _departmentLogger;
        private DocumentCatalogLogger _documentCatalogLogger;
        private DocumentCatalogSecurityLogger _documentCatalogSecurityLogger;
        private DocumentGroupLogger _documentGroupLogger;
        private DocumentGroupSecurityLogger _documentGroupSecurityLogger;
        private DocumentLogger _documentLogger;
        private DocumentOwnerLogger _documentOwnerLogger;
        private ElementFactoryLogger _elementFactoryLogger;
        private ElementFactoryTableLogger _elementFactoryTableLogger;
        private ElementFactoryTableRowLogger _elementFactoryTableRowLogger;
        private ElementLogger _elementLogger;
        private EnumBoolItemLogger _enumBoolItemLogger;
        private EnumDoubleItemLogger _enumDoubleItemLogger;
        private EnumIntItemLogger _enumIntItemLogger;
        private EnumStringItemLogger _enumStringItemLogger;
        private FileLogger _fileLogger;
        private FormulaAppointerLogger _formulaAppointerLogger;
        private FormulaGroupLogger _formulaGroupLogger;
        private FormulaLogger _formulaLogger;
        private GroupLogger _groupLogger;
        private GroupSecurityLogger _groupSecurityLogger;
        private LinkDefGroupLogger _linkDefGroupLogger;
        private LinkDefinitionLogger _linkDefinitionLogger;
        private LinkInstanceLogger _linkInstanceLogger;
        private MeasureEntityLogger _measureEntityLogger;
        private MeasureUnitLogger _measureUnitLogger;
        private PermissionLogger _permissionLogger;
        private PositionLogger _positionLogger;
        private PropDefGroupLogger _propDefGroupLogger;
        private PropertyDefinitionLogger _propertyDefinitionLogger;
        private PropertyOwnerLogger _propertyOwnerLogger;
        private ReferenceLogger _referenceLogger;
        private ReferenceSecurityLogger _referenceSecurityLogger;
        private RestrictedListLogger _restrictedListLogger;
        private RoleLogger _roleLogger;
        private SimilarCharactersLogger _similarCharactersTableLogger;
        private StorageLogger _storageLogger;
        private TransactionLogger _transactionLogger;
        private UserLogger _userLogger;
        private ViewpointCatalogLogger _viewpointCatalogLogger;
        private ViewpointCatalogSecurityLogger _viewpointCatalogSecurityLogger;
        private ViewpointFactoryTableLogger _viewpointFactoryTableLogger;
        private ViewpointFactoryTableRowLogger _viewpointFactoryTableRowLogger;
        private ViewpointGroupLogger _viewpointGroupLogger;
        private ViewpointGroupSecurityLogger _viewpointGroupSecurityLogger;
        private ViewpointLogger _viewpointLogger;
        private ViewpointTableDefinitionLogger _viewpointTableDefinitionLogger;

        /// <summary>
        /// Both registries go to the shared EventLogger; only the properties registry is kept here.
        /// </summary>
        public EventLoggersSource(IEventLogRecordsModelRegistry eventLogRecordsModelRegistry, IPropertiesModelRegistry propertiesModelRegistry)
        {
            _logger = new EventLogger(eventLogRecordsModelRegistry, propertiesModelRegistry);
            _propertiesModelRegistry = propertiesModelRegistry;
        }

        /// <summary>
        /// Logging can be switched only while no transaction is open, so that a transaction is
        /// logged whole or not at all.
        /// </summary>
        public bool IsLoggingEnabled
        {
            get => _logger.IsLoggingEnabled;
            set
            {
                // The field is read rather than the TransactionLogger property, so the check never
                // builds a logger. While the field is null, no transaction has gone through this
                // source and the switch is allowed. With one or more open transactions the setter
                // throws, and the flag keeps its old value.
                if (_transactionLogger != null && _transactionLogger.OpenTransactionsCount > 0)
                    throw new CannotChangeIsLoggingEnabledException();

                _logger.IsLoggingEnabled = value;
            }
        }

        public void AddRecord(string message, EventRecordTypes type)
        {
            // Writes a record of the given type that is tied to no object.
            _logger.AddRecord(message, type);
        }

        public void AddRecord(string message, EventRecordTypes type, CoreObjectIdentifier loggedObject)
        {
            // The identifier is split into its object id and type id, the form the shared logger
            // takes.
            _logger.AddRecord(message, type, loggedObject.ObjectId, loggedObject.TypeId);
        }

        /// <summary>
        /// Read anew on each use, so a logger built later is given the own concept current at that
        /// moment. A logger already built is never built again, so it is not handed a newer one.
        /// </summary>
        private IConcept OwnConcept => _propertiesModelRegistry.ConceptsPackageRegistry.OwnConcept;

        private ICommonModelRegistry CommonModelRegistry => _propertiesModelRegistry.CommonModelRegistry;

        /// <summary>
        /// Loggers built with this receive the source rather than the EventLogger, and so can reach
        /// the other loggers through its properties. The rest are given the shared EventLogger,
        /// some with the own concept and the common model registry as well.
        /// </summary>
        public AccessControlLogger AccessControlLogger => _accessControlLogger ??= new AccessControlLogger(this);
        public CatalogLogger CatalogLogger => _catalogLogger ??= new CatalogLogger(_logger);
        public CatalogSecurityLogger CatalogSecurityLogger => _catalogSecurityLogger ??= new CatalogSecurityLogger(_logger);
        public ComparingConditionDefinitionLogger ComparingConditionDefinitionLogger => _comparingConditionDefinitionLogger ??= new ComparingConditionDefinitionLogger(_logger);
        public ConceptAppointerLogger ConceptAppointerLogger => _conceptAppointerLogger ??= new ConceptAppointerLogger(this);
        /// <summary>
        /// ConceptLogger gets the common model registry but not the own concept, unlike
        /// DocumentLogger, ElementLogger and the other loggers built with both.
        /// </summary>
        public ConceptLogger ConceptLogger => _conceptLogger ??= new ConceptLogger(_logger, CommonModelRegistry);
        public DepartmentLogger DepartmentLogger => _departmentLogger ??= new DepartmentLogger(_logger);
        public DocumentCatalogLogger DocumentCatalogLogger => _documentCatalogLogger ??= new DocumentCatalogLogger(_logger);
        public DocumentCatalogSecurityLogger DocumentCatalogSecurityLogger => _documentCatalogSecurityLogger ??= new DocumentCatalogSecurityLogger(_logger);
        public DocumentGroupLogger DocumentGroupLogger => _documentGroupLogger ??= new DocumentGroupLogger(_logger);
        public DocumentGroupSecurityLogger DocumentGroupSecurityLogger => _documentGroupSecurityLogger ??= new DocumentGroupSecurityLogger(_logger);
        public DocumentLogger DocumentLogger => _documentLogger ??= new DocumentLogger(_logger, OwnConcept, CommonModelRegistry);
        public DocumentOwnerLogger DocumentOwnerLogger => _documentOwnerLogger ??= new DocumentOwnerLogger(this);
        public ElementFactoryLogger ElementFactoryLogger => _elementFactoryLogger ??= new ElementFactoryLogger(_logger);
        public ElementFactoryTableLogger ElementFactoryTableLogger => _elementFactoryTableLogger ??= new ElementFactoryTableLogger(_logger);
        public ElementFactoryTableRowLogger ElementFactoryTableRowLogger => _elementFactoryTableRowLogger ??= new ElementFactoryTableRowLogger(_logger);
        public ElementLogger ElementLogger => _elementLogger ??= new ElementLogger(_logger, OwnConcept, CommonModelRegistry);
        public EnumBoolItemLogger EnumBoolItemLogger => _enumBoolItemLogger ??= new EnumBoolItemLogger(_logger);
        public EnumDoubleItemLogger EnumDoubleItemLogger => _enumDoubleItemLogger ??= new EnumDoubleItemLogger(_logger);
        public EnumIntItemLogger EnumIntItemLogger => _enumIntItemLogger ??= new EnumIntItemLogger(_logger);
        public EnumStringItemLogger EnumStringItemLogger => _enumStringItemLogger ??= new EnumStringItemLogger(_logger);
        public FileLogger FileLogger => _fileLogger ??= new FileLogger(_logger, OwnConcept, CommonModelRegistry);
        public FormulaAppointerLogger FormulaAppointerLogger => _formulaAppointerLogger ??= new FormulaAppointerLogger(this);
        public FormulaGroupLogger FormulaGroupLogger => _formulaGroupLogger ??= new FormulaGroupLogger(_logger);
        public FormulaLogger FormulaLogger => _formulaLogger ??= new FormulaLogger(_logger);
        public GroupLogger GroupLogger => _groupLogger ??= new GroupLogger(_logger, OwnConcept, CommonModelRegistry);
        public GroupSecurityLogger GroupSecurityLogger => _groupSecurityLogger ??= new GroupSecurityLogger(_logger);
        public LinkDefGroupLogger LinkDefGroupLogger => _linkDefGroupLogger ??= new LinkDefGroupLogger(_logger);
        public LinkDefinitionLogger LinkDefinitionLogger => _linkDefinitionLogger ??= new LinkDefinitionLogger(_logger, CommonModelRegistry);
        public LinkInstanceLogger LinkInstanceLogger => _linkInstanceLogger ??= new LinkInstanceLogger(_logger, OwnConcept, CommonModelRegistry);
        public MeasureEntityLogger MeasureEntityLogger => _measureEntityLogger ??= new MeasureEntityLogger(_logger);
        public MeasureUnitLogger MeasureUnitLogger => _measureUnitLogger ??= new MeasureUnitLogger(_logger);
        public PermissionLogger PermissionLogger => _permissionLogger ??= new PermissionLogger(_logger);
        public PositionLogger PositionLogger => _positionLogger ??= new PositionLogger(_logger);
        public PropDefGroupLogger PropDefGroupLogger => _propDefGroupLogger ??= new PropDefGroupLogger(_logger);
        public PropertyDefinitionLogger PropertyDefinitionLogger => _propertyDefinitionLogger ??= new PropertyDefinitionLogger(_logger);
        public PropertyOwnerLogger PropertyOwnerLogger => _propertyOwnerLogger ??= new PropertyOwnerLogger(this);
        public ReferenceLogger ReferenceLogger => _referenceLogger ??= new ReferenceLogger(_logger);
        public ReferenceSecurityLogger ReferenceSecurityLogger => _referenceSecurityLogger ??= new ReferenceSecurityLogger(_logger);
        public RestrictedListLogger RestrictedListLogger => _restrictedListLogger ??= new RestrictedListLogger(_logger);
        public RoleLogger RoleLogger => _roleLogger ??= new RoleLogger(_logger);
        /// <summary>
        /// The field and the property are named SimilarCharactersTableLogger, while the type is
        /// SimilarCharactersLogger.
        /// </summary>
        public SimilarCharactersLogger SimilarCharactersTableLogger => _similarCharactersTableLogger ??= new SimilarCharactersLogger(_logger);
        public StorageLogger StorageLogger => _storageLogger ??= new StorageLogger(_logger);
        /// <summary>
        /// This is the instance whose OpenTransactionsCount the IsLoggingEnabled setter checks.
        /// Transactions must be begun and ended through this property for that guard to see them.
        /// </summary>
        public TransactionLogger TransactionLogger => _transactionLogger ??= new TransactionLogger(_logger);
        public UserLogger UserLogger => _userLogger ??= new UserLogger(_logger);
        public ViewpointCatalogLogger ViewpointCatalogLogger => _viewpointCatalogLogger ??= new ViewpointCatalogLogger(_logger);
        public ViewpointCatalogSecurityLogger ViewpointCatalogSecurityLogger => _viewpointCatalogSecurityLogger ??= new ViewpointCatalogSecurityLogger(_logger);
        public ViewpointFactoryTableLogger ViewpointFactoryTableLogger => _viewpointFactoryTableLogger ??= new ViewpointFactoryTableLogger(_logger);
        public ViewpointFactoryTableRowLogger ViewpointFactoryTableRowLogger => _viewpointFactoryTableRowLogger ??= new ViewpointFactoryTableRowLogger(_logger);
        public ViewpointGroupLogger ViewpointGroupLogger => _viewpointGroupLogger ??= new ViewpointGroupLogger(_logger);
        /// <summary>
        /// Resolves to the type aliased among the usings, which lives in a different namespace from
        /// the other loggers here.
        /// </summary>
        public ViewpointGroupSecurityLogger ViewpointGroupSecurityLogger => _viewpointGroupSecurityLogger ??= new ViewpointGroupSecurityLogger(_logger);
        public ViewpointLogger ViewpointLogger => _viewpointLogger ??= new ViewpointLogger(_logger, OwnConcept, CommonModelRegistry);
        public ViewpointTableDefinitionLogger ViewpointTableDefinitionLogger => _viewpointTableDefinitionLogger ??= new ViewpointTableDefinitionLogger(_logger);
    }
}
