// Stand-in for the catalogue engine: the session factory the server opens storages with. Not the real engine.
using System.Collections.Concurrent;
using Welletec.Polynom.Common.Cache;
using Welletec.Polynom.Common.Extensions;
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Orm.DbContext;
using Welletec.Polynom.Engine.Orm.Interfaces;
using Welletec.Polynom.StorageService;
using Welletec.Polynom.Tools.User;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using IElementFactory = Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories.IElementFactory;
using IProperty = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty;
using IRole = Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole;
using ITablePropertyDefinition = Welletec.Polynom.Wrapper.Properties.Extensions.Model.BaseProperties.TableProperties.ITablePropertyDefinition;
using ISecurityManager = Welletec.Polynom.Wrapper.Security.Extensions.Model.ISecurityManager;
using ISession = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISession;
using IUser = Welletec.Polynom.Wrapper.Security.Extensions.Model.IUser;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// Opens sessions of the catalogue API on the storages the stand-in serves. The storages and their users come
    /// from the stand-in's settings, <c>Welletec.Polynom.Kernel.json</c> beside the program (see <see cref="StorageServer"/>).
    /// </summary>
    public static class SessionFactory
    {
        /// <summary>
        /// The assemblies beside the kernel whose stored types make the runtime model: loaded before the model is made.
        /// </summary>
        private static readonly System.Reflection.Assembly[] StoredTypesAssemblies = [typeof(Welletec.Polynom.Wrapper.Notifications.MailNotificationSystemData).Assembly];

        /// <summary>
        /// The model registries of each storage opened so far, with the tickets' and the event log's: a storage's objects
        /// live once in the process, and every session opened on it works on them.
        /// </summary>
        private static readonly ConcurrentDictionary<StorageSettings, (ITicketsModelRegistry Tickets, IEventLogRecordsModelRegistry EventLogRecords)> StorageModelRegistries = new();

        /// <summary>
        /// The storages the server serves.
        /// </summary>
        public static IEnumerable<ISessionDefinition> GetSessionDefinitions(IServiceConnection serviceConnection)
        {
            lock (StorageServer.Storages)
            {
                return StorageServer.Storages.Select(t => new SessionDefinition
                {
                    StorageId = t.StorageId,
                    DisplayName = t.DisplayName,
                    ServiceName = t.ServiceName
                }).ToList();
            }
        }

        /// <summary>
        /// What this process tells the server about itself.
        /// </summary>
        public static ClientConnectionInfo GetClientConnectionInfo()
        {
            return new ClientConnectionInfo { MachineName = System.Environment.MachineName, ProcessName = Welletec.Polynom.Common.Environment.ProcessName };
        }

        /// <summary>
        /// Signs the user in to the storage of the definition and opens a session on it; refused when the storage is not
        /// served, the user is unknown to it or the password is wrong.
        /// </summary>
        public static ISession Create(UserAccount user, ISessionDefinition sessionDefinition, SessionOptions sessionOptions, ClientType peerType,
            bool rememberMe, ClientConnectionInfo clientConnectionInfo)
        {
            var storage = FindStorage(sessionDefinition);
            var ormRegistry = new OrmRegistry();

            // A user that the storage keeps a password for (made, or given a password, through the API) signs in with it;
            // the others as the settings say.
            var storageUser = StorageModelRegistries.TryGetValue(storage, out var registries)
                ? registries.Tickets.PropertiesModelRegistry.SecurityModelRegistry.AllUsers.FirstOrDefault(t =>
                    string.Equals(t.Login, user.UserName, StringComparison.OrdinalIgnoreCase) && t.PasswordHash != null)
                : null;
            if (storageUser != null && !new PasswordHash(storageUser.PasswordSalt, (PasswordHashAlgorithmType)storageUser.PasswordAlgorithm,
                    storageUser.PasswordIterationsCount) { Hash = storageUser.PasswordHash }.Matches(user.Password))
            {
                throw new UnauthorizedAccessException($"Wrong password for the login {user.UserName}.");
            }

            var driver = storageUser != null
                ? new InMemoryDriver(nameof(InMemoryDriver), storage.ServiceName, 0, storage.Name, null)
                : ormRegistry.CreateDriver(nameof(InMemoryDriver), storage.ServiceName, 0, storage.Name, user.IntegratedSecurity,
                    user.UserName, user.Password, null);
            var session = Open(ormRegistry, driver, storage, user.UserName, sessionDefinition, peerType);
            if ((sessionOptions & SessionOptions.Exclusive) != 0)
            {
                session.IsExclusive = true;
            }

            return session;
        }

        /// <summary>
        /// Opens a session on the storage of the definition for no user (nobody signs in, the session has no current
        /// user); refused when the storage is not served.
        /// </summary>
        internal static ISession CreateWithoutUser(ISessionDefinition sessionDefinition)
        {
            var storage = FindStorage(sessionDefinition);
            var ormRegistry = new OrmRegistry();
            var driver = new InMemoryDriver(nameof(InMemoryDriver), storage.ServiceName, 0, storage.Name, null);
            return Open(ormRegistry, driver, storage, null, sessionDefinition, ClientType.None);
        }

        /// <summary>
        /// The served storage of the definition; refused when it is not served.
        /// </summary>
        private static StorageSettings FindStorage(ISessionDefinition sessionDefinition)
        {
            lock (StorageServer.Storages)
            {
                return StorageServer.Storages.FirstOrDefault(t => t.StorageId == sessionDefinition.StorageId)
                    ?? throw new UnauthorizedAccessException($"The storage {sessionDefinition.DisplayName} is not served.");
            }
        }

        /// <summary>
        /// Opens a session on the storage through the driver, with the login (or none) as its current user.
        /// </summary>
        private static Session Open(OrmRegistry ormRegistry, IDriver driver, StorageSettings storage, string login,
            ISessionDefinition sessionDefinition, ClientType peerType)
        {
            _ = StoredTypesAssemblies.Length;
            var modelManager = StorageService.DatabaseServiceFactory.CreateFullModelManager();
            var objectSpace = ormRegistry.CreateObjectSpace(driver, modelManager);
            var eventLogObjectSpace = ormRegistry.CreateObjectSpace(driver, modelManager);
            var objectIdGenerator = new ObjectIdGenerator();

            var (storageTicketsModelRegistry, eventLogRecordsModelRegistry) = StorageModelRegistries.GetOrAdd(storage, _ =>
            {
                var propertiesModelRegistry = CreateModelRegistries(objectIdGenerator, storage);
                var storageTickets = ModelObjectProxy.Create<ITicketsModelRegistry>();
                ModelObjectProxy.Assign(storageTickets, nameof(ITicketsModelRegistry.PropertiesModelRegistry), propertiesModelRegistry);
                ModelObjectProxy.Assign(storageTickets, nameof(ITicketsModelRegistry.CommonModelRegistry), propertiesModelRegistry.CommonModelRegistry);
                ModelObjectProxy.Assign(propertiesModelRegistry, nameof(IPropertiesModelRegistry.FullTextPackageRegistry), new FullTextPackageRegistry(propertiesModelRegistry, storageTickets));
                // What the current user may do with the tickets is read from the storage's security model, which their registry holds too.
                ModelObjectProxy.Assign(storageTickets, nameof(IPropertiesModelRegistry.SecurityModelRegistry), propertiesModelRegistry.SecurityModelRegistry);
                if (storage.TicketBusinessProcess != null)
                {
                    // Every new ticket runs the business process the storage's settings describe.
                    var migrationManager = storageTickets.TicketsManager.TicketMigrationManager;
                    ModelObjectProxy.Assign(migrationManager, nameof(migrationManager.DefaultBusinessProcessDefinition), ModelObjectProxy.CreateBusinessProcessDefinition(storage.TicketBusinessProcess));
                }

                // The objects the event log's records name are the storage's, found through the property model its registry holds.
                var eventLogRecords = ModelObjectProxy.Create<IEventLogRecordsModelRegistry>();
                ModelObjectProxy.Assign(eventLogRecords, nameof(ITicketsModelRegistry.PropertiesModelRegistry), propertiesModelRegistry);
                return (storageTickets, eventLogRecords);
            });

            // The session's registries are the storage's, but for its security manager, whose current user is the
            // login's. What "the current user can" do with the storage's objects is read from the storage's security
            // manager, which has no session at hand: its current user is the one who signed in last.
            var storageProperties = storageTicketsModelRegistry.PropertiesModelRegistry;
            var storageSecurityManager = storageProperties.SecurityModelRegistry.SecurityManager;
            var currentUser = storageSecurityManager.AllUsers.FirstOrDefault(t => string.Equals(t.Login, login, StringComparison.OrdinalIgnoreCase));
            if (currentUser != null)
            {
                ModelObjectProxy.Assign(storageSecurityManager, nameof(ISecurityManager.CurrentUser), currentUser);
            }

            var securityModelRegistry = CopyOf(storageProperties.SecurityModelRegistry, nameof(ISecurityModelRegistry.SecurityManager),
                CopyOf(storageSecurityManager, nameof(ISecurityManager.CurrentUser), currentUser));
            var ticketsModelRegistry = CopyOf(storageTicketsModelRegistry, nameof(ITicketsModelRegistry.PropertiesModelRegistry),
                CopyOf(storageProperties, nameof(IPropertiesModelRegistry.SecurityModelRegistry), securityModelRegistry));

            var objectIdMapper = new ObjectIdMapper(objectIdGenerator);
            var registry = new FullMdmRegistry(objectSpace, eventLogObjectSpace, ticketsModelRegistry, eventLogRecordsModelRegistry,
                eventLogRecordsModelRegistry, objectIdMapper, new OperationManager(), new ClientModeControl { ClientType = peerType });
            var factory = new FullMdmFactory(objectSpace.SubscriptionsManager, registry, objectIdMapper,
                new ObjectCache<ApiObjectIdentifier, IApiObject>(TimeSpan.FromMinutes(10)));
            // Links are made within the scopes of their definitions' ends; an object is touched only if it is not protected.
            factory.GetCheckLinkScopesFunc = () => true;
            factory.CheckProtectionCallbackFunc = () => new ProtectionCheck();
            var transactionManager = new TransactionManager(registry);
            registry.SetTransactionManager(transactionManager);
            var sessionId = objectIdGenerator.GetNextObjectId(objectIdGenerator.EnsureTypeId(nameof(Session)));
            var identifier = new ApiObjectIdentifier(ObjectType.Session, sessionId);
            registry.Register(factory, factory.CreateSessionObjects(identifier));
            transactionManager.Open();

            var session = (Session)factory.CreateSession(identifier, Guid.NewGuid());
            session.SessionDefinition = sessionDefinition.Clone();
            return session;
        }

        /// <summary>
        /// Opens a session in library mode, under the licence the connection string names. The stand-in has no licence
        /// to give, so this is refused.
        /// </summary>
        public static ISession Create(string connectionString, bool isWindowsAuthorization, string userName, string password, bool splitLicenses)
        {
            throw new UnauthorizedAccessException("The stand-in has no licence to give: a session under a licence cannot be opened.");
        }

        /// <summary>
        /// Opens a session in library mode for the holder of an access token. The stand-in issues no access tokens and
        /// has no licence to give, so this is refused.
        /// </summary>
        public static ISession Create(string accessToken, string connectionString, SessionOptions sessionOptions, ClientType peerType,
            ClientConnectionInfo clientConnectionInfo)
        {
            throw new UnauthorizedAccessException("The stand-in has no licence to give: a session under a licence cannot be opened.");
        }

        /// <summary>
        /// Opens a session for the holder of an access token. The stand-in issues no access tokens, so no token is valid
        /// and this is refused.
        /// </summary>
        public static ISession Create(string accessToken, ISessionDefinition sessionDefinition, SessionOptions sessionOptions, ClientType peerType,
            ClientConnectionInfo clientConnectionInfo)
        {
            throw new UnauthorizedAccessException("The access token was not issued by this server.");
        }

        /// <summary>
        /// A model object of the contract whose members are those of <paramref name="modelObject"/> (made on this first
        /// read if they are made on first read), but for the one named, which is <paramref name="value"/>.
        /// </summary>
        private static T CopyOf<T>(T modelObject, string memberName, object value) where T : class
        {
            var copy = ModelObjectProxy.Create<T>();
            foreach (var property in new[] { typeof(T) }.Concat(typeof(T).GetInterfaces()).SelectMany(t => t.GetProperties()).Where(t => t.GetIndexParameters().Length == 0))
            {
                ModelObjectProxy.Assign(copy, property.Name, property.Name == memberName ? value : property.GetValue(modelObject));
            }

            return copy;
        }

        /// <summary>
        /// The model registries of an opened storage, with the engine's own objects the callers expect: the registries
        /// the property model names (made on first read), the security manager with the administrators' and users' roles (their users as the settings name them),
        /// the storage's users, the storage's options, the dimensionless measure, the known concepts' name property sources, the formulas the settings list,
        /// the materials' objects and the element factories the settings describe.
        /// </summary>
        private static IPropertiesModelRegistry CreateModelRegistries(IObjectIdGenerator objectIdGenerator, StorageSettings storage)
        {
            var commonModelRegistry = ModelObjectProxy.Create<ICommonModelRegistry>();
            ModelObjectProxy.Assign(commonModelRegistry, nameof(ICommonModelRegistry.ObjectIdGenerator), objectIdGenerator);

            var securityModelRegistry = ModelObjectProxy.Create<ISecurityModelRegistry>();
            var securityManager = ModelObjectProxy.Create<ISecurityManager>();
            var administrators = ModelObjectProxy.Create<IRole>();
            ModelObjectProxy.Assign(administrators, "Name", "Administrators");
            var users = ModelObjectProxy.Create<IRole>();
            ModelObjectProxy.Assign(users, "Name", "Users");
            var roles = new ModelCollection<IRole>(null);
            roles.Assign([administrators, users]);
            ModelObjectProxy.Assign(securityManager, nameof(ISecurityManager.AllRoles), roles);
            var allUsers = new ModelCollection<IUser>(null);
            allUsers.Assign(storage.Users.Select(settings =>
            {
                var user = ModelObjectProxy.Create<IUser>();
                ModelObjectProxy.Assign(user, nameof(IUser.Login), settings.Login);
                ModelObjectProxy.Assign(user, "Name", settings.Login);
                ModelObjectProxy.Assign(user, nameof(IUser.IsWindowsAutorization), settings.IsWindowsAuthorization);
                ModelObjectProxy.Assign(user, nameof(IUser.Options), ModelObjectProxy.Create<Welletec.Polynom.Wrapper.Security.Extensions.Model.IUserOptions>());
                ModelObjectProxy.Assign(user, nameof(IUser.SecurityManager), securityManager);
                return user;
            }).ToList());
            ModelObjectProxy.Assign(securityManager, nameof(ISecurityManager.AllUsers), allUsers);
            ModelObjectProxy.Assign(securityModelRegistry, nameof(ISecurityModelRegistry.AllUsers), allUsers);
            foreach (var role in roles)
            {
                // The users whose settings name the role are in it.
                var members = new ModelCollection<IUser>(null);
                members.Assign(allUsers.Where(user => storage.Users.Any(settings => string.Equals(settings.Login, user.Login, StringComparison.OrdinalIgnoreCase)
                    && settings.Roles.Contains(role.Name, StringComparer.OrdinalIgnoreCase))).ToList());
                ModelObjectProxy.Assign(role, nameof(IRole.Users), members);
            }

            foreach (var user in allUsers)
            {
                var userRoles = new ModelCollection<IRole>(null);
                userRoles.Assign(roles.Where(role => role.Users.Contains(user)).ToList());
                ModelObjectProxy.Assign(user, nameof(IUser.Roles), userRoles);
                ModelObjectProxy.Assign(user, nameof(IUser.IsAdministrator), userRoles.Contains(administrators));
            }

            ModelObjectProxy.Assign(securityModelRegistry, nameof(ISecurityModelRegistry.SecurityManager), securityManager);
            ModelObjectProxy.Assign(securityModelRegistry, nameof(ISecurityModelRegistry.AdministratorsRole), administrators);
            ModelObjectProxy.Assign(securityModelRegistry, nameof(ISecurityModelRegistry.UsersRole), users);

            var storageModelRegistry = ModelObjectProxy.Create<IStorageModelRegistry>();
            ModelObjectProxy.Assign(storageModelRegistry, nameof(IStorageModelRegistry.StorageOptions), ModelObjectProxy.Create<Welletec.Polynom.Wrapper.Storage.Extensions.Model.IStorage>());

            var propertiesModelRegistry = ModelObjectProxy.Create<IPropertiesModelRegistry>();
            ModelObjectProxy.Assign(propertiesModelRegistry, nameof(IPropertiesModelRegistry.CommonModelRegistry), commonModelRegistry);
            ModelObjectProxy.Assign(propertiesModelRegistry, nameof(IPropertiesModelRegistry.SecurityModelRegistry), securityModelRegistry);
            ModelObjectProxy.Assign(propertiesModelRegistry, nameof(IPropertiesModelRegistry.StorageModelRegistry), storageModelRegistry);
            ModelObjectProxy.Assign(propertiesModelRegistry, nameof(IPropertiesModelRegistry.MeasurementsModelRegistry), ModelObjectProxy.Create<IMeasurementsModelRegistry>());

            // The dimensionless measure, a system measure, which a double property definition made without a measure is of.
            var dimensionless = propertiesModelRegistry.MeasurementsModelRegistry.CreateMeasureEntity("Dimensionless");
            dimensionless.BasicUnit = dimensionless.CreateMeasureUnit(ModelObjectProxy.DimensionlessUnitId, "Dimensionless");
            dimensionless.BasicUnit.IsBasic = true;

            // The references the registry makes are the ones all the standard references list, in the order made.
            var standardReferences = propertiesModelRegistry.StandardReferencesPackageRegistry;
            ModelObjectProxy.Assign(standardReferences.AllStandardReferences, "AllStandardReferencesOrderedCollection", standardReferences.AllStandardReferencesCollection);

            // The elements' concept, "@ClassificationItem", found by its absolute code and among the request concept's sub-concepts, has the
            // name property definition ("@Name") as a property source, which the callers ask for by its absolute code,
            // and the element display name's; the names' concept has the name's. Their values are the owners' names.
            var elementConcept = propertiesModelRegistry.ConceptsPackageRegistry.ElementConcept;
            elementConcept.Code = "@ClassificationItem";
            ModelObjectProxy.Assign(elementConcept, nameof(elementConcept.AbsoluteCode), "c:@NameAndDescription::c:@ClassificationItem");
            var requestSubConcepts = (ModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept>)propertiesModelRegistry.ConceptsPackageRegistry.RequestConcept.SubConcepts;
            requestSubConcepts.Assign(requestSubConcepts.Append(elementConcept).ToList());
            var definitions = propertiesModelRegistry.PropertyDefinitionsPackageRegistry;
            definitions.NamePropDef.Code = "@Name";
            var elementName = elementConcept.GetConceptPropertySource(elementConcept.CreatePropertySource(definitions.NamePropDef));
            ModelObjectProxy.Assign(elementName, nameof(elementName.AbsoluteCode), "c:@NameAndDescription::c:@ClassificationItem::pd:@Name");
            elementConcept.CreatePropertySource(definitions.ElementDisplayNamePropDef);
            propertiesModelRegistry.ConceptsPackageRegistry.NameAndDescriptionConcept.CreatePropertySource(definitions.NamePropDef);

            // The formulas the settings list, in their group of the formula catalog.
            var formulas = propertiesModelRegistry.FormulasPackageRegistry;
            var formulaGroup = storage.Formulas == null ? null : formulas.FormulaCatalog.CreateFormulaGroup(storage.Formulas.Group);
            foreach (var settings in storage.Formulas?.Formulas ?? [])
            {
                var formula = formulas.CreateFormula(Guid.NewGuid(), CoreObjectStorageType.Persistent, formulaGroup, settings.Name);
                formula.Code = settings.Code;
                formula.Body = settings.Body;
            }

            CreateMaterialsObjects(propertiesModelRegistry);
            CreateElementFactories(propertiesModelRegistry, storage);
            return propertiesModelRegistry;
        }

        /// <summary>
        /// The materials' objects of an opened storage, which the materials', assortments', assortment instances' and
        /// standard sizes' services look up: the reference "Материалы и Сортаменты" with its catalogues and the groups whose
        /// paths they answer (each group appoints the concept its elements realize: the known Materials concept, the
        /// concept of code "Sortaments"), the type-size concept under the requirement concept, the document concept's
        /// designation property source, the integration concept's source of the designation an assortment instance's parts
        /// are read from, the link definitions between materials, assortments, standard sizes and assortment instances, and
        /// the property-definition groups of the defined dimensions.
        /// </summary>
        private static void CreateMaterialsObjects(IPropertiesModelRegistry propertiesModelRegistry)
        {
            var concepts = propertiesModelRegistry.ConceptsPackageRegistry;
            var sortaments = concepts.CreateRootConcept("Сортаменты");
            sortaments.Code = "Sortaments";
            var typosize = concepts.RequestConcept.CreateSubConcept("Типоразмер", "TyposizeConcept");
            ModelObjectProxy.Assign(typosize, nameof(typosize.AbsoluteCode), "c:RequirementConcept::c:TyposizeConcept");

            // The designation of a standard's document, which linking a material to an assortment reads.
            var definitions = propertiesModelRegistry.PropertyDefinitionsPackageRegistry;
            definitions.DesignationPropDef.Code = "@Designation";
            var documentConcept = concepts.DocumentConcept;
            ModelObjectProxy.Assign(documentConcept, nameof(documentConcept.AbsoluteCode), "c:@NameAndDescription::c:@Document");
            documentConcept.CreatePropertySource(definitions.DesignationPropDef);
            var integration = concepts.IntegrationConcept;
            var designationK3d = integration.GetContractPropertySource(integration.CreatePropertySource(
                definitions.CreateStringPropertyDefinition(null, "Designation_k3d", "@Designation_k3d")));
            ModelObjectProxy.Assign(designationK3d, nameof(designationK3d.AbsoluteCode), "c:@Integration::pd:@Designation_k3d");

            var reference = propertiesModelRegistry.StandardReferencesPackageRegistry.CreateReference(Guid.NewGuid(), "Материалы и Сортаменты");
            reference.CreateCatalog(Guid.NewGuid(), "Материалы").CreateGroup(Guid.NewGuid(), "Материалы разные").AddConcept(concepts.MaterialsConcept);
            reference.CreateCatalog(Guid.NewGuid(), "Сортаменты").CreateGroup(Guid.NewGuid(), "Сортаменты").AddConcept(sortaments);
            reference.CreateCatalog(Guid.NewGuid(), "Типоразмеры");

            var links = propertiesModelRegistry.LinksPackageRegistry;
            var linkDefGroup = links.LinkDefCatalog.CreateLinkDefinitionCatalogNode("Материалы и Сортаменты");
            foreach (var code in new[] { "ExMatLinkCode", "ExSortMatLinkCode", "ExSortSizeLinkCode", "ExSortSortLinkCode", "SizeSortLinkCode" })
            {
                var linkDefinition = links.CreateLinkDefinition(linkDefGroup);
                linkDefinition.Code = code;
                ModelObjectProxy.Assign(linkDefinition, nameof(linkDefinition.Name), code);
                foreach (var endName in new[] { "Source", "Destination" })
                {
                    var end = links.CreateLinkDefinitionEnd(linkDefinition, endName, endName, null);
                    end.Code = endName;
                    ModelObjectProxy.Assign(end, nameof(end.AbsoluteCode), $"ld:{code}::lde:{endName}");
                }
            }

            definitions.AllPropDefsCatalog.CreatePropertyDefinitionCatalogNode("Материалы и Сортаменты")
                .CreatePropertyDefinitionCatalogNode("Свойства сортаментов").CreatePropertyDefinitionCatalogNode("Определяемые размеры");
        }

        /// <summary>
        /// The element factories the storage's settings describe, which the element factories' registry holds: each in its
        /// group (made in its reference and catalogue), with its code; a table of it with its name and prefix, a concept
        /// whose property sources are the table's columns (property definitions of the codes and types given, in a group of
        /// the property definitions' catalogue named after the factory's group) and the table's core, and its rows, which
        /// realize the concept and hold their values. Absolute codes: the factory's "ef::" and its code, a table's the
        /// factory's and its prefix, a row's the table's and its id, a definition's "pd:" and its code.
        /// </summary>
        private static void CreateElementFactories(IPropertiesModelRegistry propertiesModelRegistry, StorageSettings storage)
        {
            // An element made by a factory keeps its constructor location in its table of element factory codes, one of
            // the elements' concept's property sources, whose column is the library location definition.
            var propertyDefinitions = propertiesModelRegistry.PropertyDefinitionsPackageRegistry;
            var factoryCodes = propertyDefinitions.CreatePropertyDefinition(null, PropertyDefinitionType.Table, "Element factory code", "@ElementFactoryCode");
            ((ITablePropertyDefinition)factoryCodes).CreatePropertySource(propertyDefinitions.PartLibLocationPropDef);
            ModelObjectProxy.Assign(propertyDefinitions, nameof(propertyDefinitions.ElementFactoryCodePropDef), factoryCodes);
            propertiesModelRegistry.ConceptsPackageRegistry.ElementConcept.CreatePropertySource(factoryCodes);
            var factories = new List<IElementFactory>();
            foreach (var settings in storage.ElementFactories)
            {
                var group = propertiesModelRegistry.StandardReferencesPackageRegistry.CreateReference(Guid.NewGuid(), settings.Reference)
                    .CreateCatalog(Guid.NewGuid(), settings.Catalog).CreateGroup(Guid.NewGuid(), settings.Group);
                var definitions = propertyDefinitions.AllPropDefsCatalog.CreatePropertyDefinitionCatalogNode(settings.Group);
                var factory = ModelObjectProxy.Create<IElementFactory>();
                ModelObjectProxy.Assign(factory, nameof(IElementFactory.Group), group);
                ModelObjectProxy.Assign(factory, nameof(IElementFactory.Code), settings.Code);
                ModelObjectProxy.Assign(factory, nameof(IElementFactory.AbsoluteCode), "ef::" + settings.Code);
                ModelObjectProxy.Assign(group, nameof(group.ElementFactory), factory);
                group.HasElementFactory = true;
                foreach (var tableSettings in settings.Tables)
                {
                    var table = factory.CreateElementFactoryTable();
                    table.Name = tableSettings.Name;
                    table.Prefix = tableSettings.Prefix;
                    ModelObjectProxy.Assign(table, nameof(table.AbsoluteCode), factory.AbsoluteCode + ":" + table.Prefix);
                    var concept = propertiesModelRegistry.ConceptsPackageRegistry.CreateRootConcept(tableSettings.Name);
                    var sources = tableSettings.Columns.Select(column =>
                    {
                        var definition = propertyDefinitions.CreatePropertyDefinition(definitions, Enum.Parse<PropertyDefinitionType>(column.Type), column.Name, column.Code);
                        ModelObjectProxy.Assign(definition, nameof(definition.AbsoluteCode), "pd:" + column.Code);
                        var source = concept.GetConceptPropertySource(concept.CreatePropertySource(definition));
                        table.AddCoreContractPropertySource(source);
                        return source;
                    }).ToList();
                    foreach (var values in tableSettings.Rows)
                    {
                        var row = table.CreateElementFactoryTableRow();
                        row.Guid = Guid.NewGuid();
                        ModelObjectProxy.Assign(row, nameof(table.AbsoluteCode), table.AbsoluteCode + ":" + row.Guid);
                        row.RealizeContract(concept);
                        var coreProperties = new ModelCollection<IProperty>(null);
                        coreProperties.Assign(sources.Select((source, i) =>
                        {
                            var property = row.GetProperty(source, false);
                            property.Assign(ModelObjectProxy.ValueProxy(source.PropertySource.Definition.Type, values[i]), null);
                            return property;
                        }).ToList());
                        ModelObjectProxy.Assign(row, nameof(row.CoreProperties), coreProperties);
                    }
                }

                factories.Add(factory);
            }

            ModelObjectProxy.Assign(propertiesModelRegistry.ElementFactoriesPackageRegistry, "ElementFactories", factories);
        }
    }
}
