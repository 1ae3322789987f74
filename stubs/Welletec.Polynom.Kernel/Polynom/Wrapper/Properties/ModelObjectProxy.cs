// Stand-in for the catalogue engine: ModelObjectProxy, the one in-memory model object behind every contract of the property model. Not the real engine.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using Welletec.Polynom.Common.Security;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.MetaInformation.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Favorites;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Transactions;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties
{
    /// <summary>
    /// A model object of the property model (and of its measurements, security, tickets and event log models), made for any of its contracts: it keeps its members' values by name.
    /// A property returns what was set or assigned to it; registries, and the system objects a registry names, are made
    /// the first time they are read; collections are real collections.
    /// Create..(..) makes a model object, stores the arguments by their parameter names and adds it to the first
    /// collection of the owner that takes it; Add../Remove.. add to and remove from that collection (and the other end of
    /// the association: a role's user has the role among its roles); Get../Find..
    /// search the collections for the object whose members equal the arguments; Delete() ends the object's life and takes
    /// it out of its owner's collections. Its location (GetDefaultLocation()) is the path of its owners down to it.
    /// Link..(other)/Unlink..(other) put each end into the other's collections that take it, or take it out.
    /// An item's security object is its own, made the first time it is read; what the current user may do
    /// (CurrentUserCan.., a permission's CurrentUserHasPermission) is what the administrators' role may do: all, if the current
    /// user is in it. What is made, deleted, set, added or removed in a transaction is undone if it is rolled back.
    /// </summary>
    public partial class ModelObjectProxy : DispatchProxy
    {
        private static readonly string[] ModelNamespaces = ["Welletec.Polynom.Wrapper.Properties", "Welletec.Polynom.Wrapper.Measurements", "Welletec.Polynom.Wrapper.Security", "Welletec.Polynom.Wrapper.Tickets", "Welletec.Polynom.Wrapper.EventLogRecords"];

        private static readonly ConcurrentDictionary<Type, short> TypeIds = new ConcurrentDictionary<Type, short>();
        private static readonly ConcurrentDictionary<Type, int[]> LastObjectIds = new ConcurrentDictionary<Type, int[]>();

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Delegate> _events = new Dictionary<string, Delegate>();
        private Type _contract;
        private ModelObjectProxy _owner;
        private short _typeId;
        private int _objectId;
        private bool _deleted;

        public static T Create<T>() where T : class
        {
            return (T)Create(typeof(T));
        }

        public static object Create(Type contract)
        {
            var modelObject = (ModelObjectProxy)DispatchProxy.Create(contract, typeof(ModelObjectProxy));
            modelObject._contract = contract;
            // Every property is of the engine's one property type, whatever contract it is seen through.
            var engineType = typeof(Extensions.Model.Ownership.OwnerProperties.IProperty).IsAssignableFrom(contract)
                ? typeof(Extensions.Model.Ownership.OwnerProperties.IProperty)
                : contract;
            modelObject._typeId = TypeIds.GetOrAdd(engineType, EngineTypeId);
            var lastId = LastObjectIds.GetOrAdd(engineType, _ => new int[1]);
            modelObject._objectId = Interlocked.Increment(ref lastId[0]);
            return modelObject;
        }

        /// <summary>
        /// The code of the engine's type behind <paramref name="contract"/>, from the one code space: that of its data
        /// class (IReference: ReferenceData, the nearest to the contract's namespace; a condition for an element is one for a
        /// property owner: ICompatibilityConditionForElement, CompatibilityConditionForPropertyOwnerData), or else of its name
        /// (ICatalogSecurity: "CatalogSecurity").
        /// </summary>
        private static short EngineTypeId(Type contract)
        {
            var name = contract.Name.Substring(1).Replace("ConditionForElement", "ConditionForPropertyOwner");
            var dataClass = contract.Assembly.GetTypes()
                .Where(type => type.Name == name + "Data" && type.IsClass && contract.Namespace!.StartsWith(type.Namespace + "."))
                .MaxBy(type => type.Namespace!.Length);
            return RunTimeModelManagerFactory.EnsureTypeId(dataClass?.FullName ?? name);
        }

        /// <summary> Gives a member of <paramref name="modelObject"/> its value, e.g. a registry made elsewhere. </summary>
        public static void Assign(object modelObject, string memberName, object value)
        {
            ((ModelObjectProxy)modelObject).SetValue(memberName, value);
        }

        public override string ToString()
        {
            return GetValue("Name") as string ?? _contract.Name;
        }

        protected override object Invoke(MethodInfo method, object[] args)
        {
            lock (_values)
            {
                // The event log is kept outside the transactions (the engine keeps it in an object space of its own): a
                // rollback leaves what its model does.
                return (_contract.Namespace ?? string.Empty).StartsWith("Welletec.Polynom.Wrapper.EventLogRecords")
                    ? TransactionManager.OutsideTransactions(() => Dispatch(method, args ?? Array.Empty<object>()))
                    : Dispatch(method, args ?? Array.Empty<object>());
            }
        }

        private object Dispatch(MethodInfo method, object[] args)
        {
            return TryInvokeSearch(method, args, out var searched) || TryInvokeSecurityModel(method, args, out searched) || TryInvokeTickets(method, args, out searched)
                ? searched
                : InvokeLocked(method, args);
        }

        private object InvokeLocked(MethodInfo method, object[] args)
        {
            var name = method.Name;
            var returnType = method.ReturnType;
            if (TryInvokePropertyModel(method, args, out var computed))
            {
                return computed;
            }

            if (method.IsSpecialName)
            {
                var member = name.Substring(name.IndexOf('_') + 1);
                if (name.StartsWith("get_"))
                {
                    return args.Length == 0 ? Read(member, returnType) : Find(returnType, args, Array.Empty<ParameterInfo>());
                }

                if (name.StartsWith("set_"))
                {
                    SetValue(member, args[^1]);
                    return null;
                }

                if (name.StartsWith("add_") || name.StartsWith("remove_"))
                {
                    _events.TryGetValue(member, out var handlers);
                    _events[member] = name.StartsWith("add_") ? Delegate.Combine(handlers, (Delegate)args[0]) : Delegate.Remove(handlers, (Delegate)args[0]);
                    return null;
                }
            }

            var parameters = method.GetParameters();
            if (name == "Delete" && args.Length == 0)
            {
                var wasAlive = !_deleted;
                _deleted = true;
                if (wasAlive)
                {
                    // A deleted object is no more among what its owner holds; it lives again if its transaction is rolled back.
                    _owner?.RemoveFromCollections(this);
                    TransactionManager.Record(() => _deleted = false);
                }

                if (wasAlive && _events.TryGetValue("Deleted", out var deletedHandlers))
                {
                    (deletedHandlers as EventHandler)?.Invoke(this, EventArgs.Empty);
                }

                return Default(returnType);
            }

            if (name == "SignAllDerived")
            {
                return null;
            }

            if (name == "GetDefaultLocation" && args.Length == 0 && returnType == typeof(string))
            {
                return ((LocationableObjectInfo)Read(nameof(ILocateableApiObject.LocationableObjectInfo), typeof(LocationableObjectInfo))).DefaultLocation
                    .ToString(new CoreObjectInfoResolver(null));
            }

            if (name.StartsWith("Create") && IsModelContract(returnType))
            {
                // A property definition is made of the type an argument names, or its method names (CreatePropDefDouble: IDoublePropertyDefinition).
                var made = args.OfType<PropertyDefinitionType>().Select(type => type + "PropertyDefinition").FirstOrDefault()
                           ?? (name.StartsWith("CreatePropDef") ? name.Substring("CreatePropDef".Length) + "PropertyDefinition" : name.Substring("Create".Length));
                var created = Create(MostSpecificContract(returnType, made));
                var createdProxy = (ModelObjectProxy)created;
                TransactionManager.Record(() => createdProxy._deleted = true);
                Own(createdProxy);
                for (var i = 0; i < parameters.Length; i++)
                {
                    if (args[i] == null && parameters[i].ParameterType == typeof(Guid?))
                    {
                        // An id given as nothing is the object's own, made on first read.
                        continue;
                    }

                    // A text given as nothing is kept empty, as the engine keeps it.
                    createdProxy.SetValue(args[i] is Guid ? "Id" : parameters[i].Name, args[i] ?? (parameters[i].ParameterType == typeof(string) ? string.Empty : null));

                    // Made for a parent (the registry's CreateGroup(id, parentGroup, name)): the parent owns it and holds it.
                    if (parameters[i].Name!.StartsWith("parent") && args[i] is ModelObjectProxy parent)
                    {
                        parent.Own(createdProxy);
                        parent.AddToCollection(created);
                    }
                    else if (args[i] is ModelObjectProxy container && container != this)
                    {
                        // Made in another model object (the registry's CreateStringPropertyDefinition(group, ..)): it holds it too,
                        // and is the made object's owner group (IPropertyDefinition.OwnerGroup, ILinkDefinition.OwnerBaseGroup).
                        container.AddToCollection(created);
                        foreach (var property in AllProperties(createdProxy._contract).Where(property => property.Name.StartsWith("Owner")
                                     && property.Name.EndsWith("Group") && property.PropertyType.IsInstanceOfType(container)))
                        {
                            createdProxy.SetValue(property.Name, container);
                        }
                    }
                }

                FindLoggedObjects(createdProxy);

                // What a registry has no collection for goes into those of the registries it holds, which own it (the
                // security model's permissions and roles into its manager's).
                if (!AddToCollection(created))
                {
                    _ = _values.Values.OfType<ModelObjectProxy>().Where(value => IsRegistry(value._contract)).Any(registry =>
                    {
                        lock (registry._values)
                        {
                            createdProxy._owner = registry;
                            return registry.AddToCollection(created);
                        }
                    });
                }

                return created;
            }

            if (name.EndsWith("HereOrBelow") && args.Length == 1 && returnType == typeof(bool))
            {
                // IsThere..HereOrBelow(x), Remove..HereOrBelow(x): in this object's collections and in those of the objects in
                // them that answer the same (a favorites catalog's groups and theirs).
                var here = name.StartsWith("Remove") ? RemoveFromCollections(args[0]) : Collections().Any(collection => collection.Cast<object>().Contains(args[0]));
                var below = Collections().SelectMany(collection => collection.Cast<object>().ToList()).OfType<ModelObjectProxy>()
                    .Select(item => (Item: item, Method: AllMethods(item._contract).FirstOrDefault(other => other.Name == name))).Where(item => item.Method != null).ToList();
                return below.Aggregate(here, (found, item) => (bool)item.Method.Invoke(item.Item, args) | found);
            }

            if (name == "MoveTo" && args.Length == 1 && args[0] is ModelObjectProxy target && target._contract.Namespace == typeof(IFavoritesGroup).Namespace)
            {
                // MoveTo(x) in the favorites: a favorite leaves the current user's favorites, a favorites group the one that
                // holds it, and it goes into x.
                if (this is IAbleToBeFavorite favorite)
                {
                    (CurrentUser()?.Options.FavoritesCatalog as IFavoritesCatalog)?.RemoveFavoriteHereOrBelow(favorite);
                }
                else
                {
                    _owner?.RemoveFromCollections(this);
                    _owner = target;
                }

                lock (target._values)
                {
                    target.AddToCollection(this);
                }

                return null;
            }

            if (name.StartsWith("Push") && args.Length == 1 && returnType == typeof(void))
            {
                // Push..(x): x is first, once, in the collection that takes it (a user's recent objects, the last opened first).
                var property = AllProperties(_contract).FirstOrDefault(property => ItemType(property.PropertyType)?.IsInstanceOfType(args[0]) == true);
                if (property != null)
                {
                    ChangeCollection(nameof(PushItem), ItemType(property.PropertyType), Read(property.Name, property.PropertyType), args[0]);
                }

                return null;
            }

            if (name is "AddRight" or "RemoveRight" && args.Length == 1)
            {
                // A secured item's right for an access subject is an item of its Rights whose Subject is the subject; a
                // structure right's RealRight is the stored right that AddRight answers.
                var rightsProperty = AllProperties(_contract).First(property => property.Name == "Rights");
                var rightType = ItemType(rightsProperty.PropertyType);
                var rights = Read(rightsProperty.Name, rightsProperty.PropertyType);
                if (name == "RemoveRight")
                {
                    foreach (var old in ((IEnumerable)rights).OfType<ModelObjectProxy>().Where(old => Equals(old.GetValue("Subject"), args[0])).ToList())
                    {
                        ChangeCollection(nameof(RemoveItem), rightType, rights, old);
                    }

                    return Default(returnType);
                }

                var right = (ModelObjectProxy)Create(rightType);
                Own(right);
                right.SetValue("Subject", args[0]);
                ChangeCollection(nameof(AddItem), rightType, rights, right);
                if (returnType.IsInstanceOfType(right))
                {
                    return right;
                }

                var stored = Create(returnType);
                right.SetValue("RealRight", stored);
                return stored;
            }

            if (name.StartsWith("Add") && args.Length > 0 && !IsModelContract(returnType))
            {
                var added = AddToCollection(args[0]);
                if (added && args[0] is ModelObjectProxy end)
                {
                    OtherEnd(end, nameof(AddItem));
                }

                return returnType == typeof(bool) ? added : Default(returnType);
            }

            if (name.StartsWith("Remove") && args.Length > 0)
            {
                var removed = RemoveFromCollections(args[0]);
                if (removed && args[0] is ModelObjectProxy end)
                {
                    OtherEnd(end, nameof(RemoveItem));
                }

                return returnType == typeof(bool) ? removed : Default(returnType);
            }

            if ((name.StartsWith("Link") || name.StartsWith("Unlink")) && args.Length == 1 && args[0] is ModelObjectProxy other)
            {
                // Linking (a document to its owner, a viewpoint to an element) puts each end among what the other holds;
                // unlinking takes it out.
                var linking = name.StartsWith("Link");
                var changed = linking ? Link(other) : RemoveFromCollections(other);
                lock (other._values)
                {
                    _ = linking ? other.Link(this) : other.RemoveFromCollections(this);
                    if (this is Extensions.Model.Documents.IDocument && other is Extensions.Model.Documents.IDocumentOwner && changed)
                    {
                        other.OwnDocument(this, linking);
                    }
                }

                return returnType == typeof(bool) ? changed : returnType.IsInstanceOfType(other) ? other : Default(returnType);
            }

            if (name.StartsWith("DirectSet") && AllProperties(_contract).FirstOrDefault(property => property.Name == name.Substring("DirectSet".Length)) is { } part
                && IsModelContract(part.PropertyType))
            {
                // DirectSetSerialNumbers(vaultNumber, ..): the object the member holds takes the arguments by their names.
                if (Read(part.Name, part.PropertyType) is not ModelObjectProxy set)
                {
                    set = (ModelObjectProxy)Create(part.PropertyType);
                    Own(set);
                    SetValue(part.Name, set);
                }

                for (var i = 0; i < parameters.Length; i++)
                {
                    set.SetValue(parameters[i].Name, args[i]);
                }

                return Default(returnType);
            }

            if (name.StartsWith("Set") && args.Length > 0 && returnType == typeof(void))
            {
                // The value is the argument that fits the member of that name (SetObjectLocation(newObjectLocation, comment)),
                // else the last one.
                var member = AllProperties(_contract).FirstOrDefault(property => property.Name == name.Substring(3));
                SetValue(name.Substring(3), args.FirstOrDefault(arg => member != null && member.PropertyType.IsInstanceOfType(arg)) ?? args[^1]);
                return null;
            }

            if (name.StartsWith("Can") && returnType == typeof(bool))
            {
                return !_deleted;
            }

            if (name.StartsWith("Contains") && args.Length == 1 && returnType == typeof(bool))
            {
                return Collections().Any(collection => collection.Cast<object>().Contains(args[0]));
            }

            if ((name.StartsWith("Get") || name.StartsWith("Find")) && returnType != typeof(void))
            {
                var stored = GetValue(name.StartsWith("Get") ? name.Substring(3) : name.Substring(4));
                if (stored != null && returnType.IsInstanceOfType(stored))
                {
                    return stored;
                }

                return Find(returnType, args, parameters) ?? NewCollection(returnType);
            }

            return NewCollection(returnType) ?? Default(returnType);
        }

        private object Read(string member, Type type)
        {
            switch (member)
            {
                case "TypeId":
                    return _typeId;
                case "ObjectId":
                    return _objectId;
                case "IsAlive":
                    return !_deleted;
                case "WriteAccess":
                    return _values.TryGetValue(member, out var writeAccess) ? writeAccess : !_deleted;
                case "StorageType":
                    return _values.TryGetValue(member, out var storageType) ? storageType : CoreObjectStorageType.Persistent;
                case "Id" when type == typeof(Guid) && !_values.ContainsKey(member):
                    _values[member] = Guid.NewGuid();
                    break;
                case "Security" or "DocumentCatalog" or "ViewpointCatalog" when IsModelContract(type) && !_values.ContainsKey(member):
                    // IReference.Security: an IReferenceSecurity whose Reference, the structure item it secures, is this
                    // reference; a reference's document and viewpoint catalogs, which the engine makes with the reference,
                    // are its own too.
                    var security = (ModelObjectProxy)Create(MostSpecificContract(type, _contract.Name.Substring(1) + member));
                    Own(security);
                    if (member == "Security")
                    {
                        security.SetValue("StructureItem", this);
                    }

                    _values[member] = security;
                    return security;
                case "Type" when type == typeof(PropertyDefinitionType) && !_values.ContainsKey(member):
                    // A property definition is of the type its contract names (IStringPropertyDefinition: String).
                    return Enum.TryParse<PropertyDefinitionType>(_contract.Name.Substring(1).Replace("PropertyDefinition", string.Empty), out var definitionType)
                        ? definitionType
                        : PropertyDefinitionType.Unknown;
                case "LocationableObjectInfo" when !_values.ContainsKey(member):
                    // Found where it lies: its owners that can be found, from the top down, and itself.
                    var path = new List<IModelObject>();
                    for (var owner = this; owner != null; owner = owner._owner)
                    {
                        if (owner is ILocateableApiObject locateable)
                        {
                            path.Insert(0, locateable);
                        }
                    }

                    return new LocationableObjectInfo(new ObjectLocation(path));
                case "StructureItemReference" or "BaseCatalog" or "DerivedReference" or "OwnerGroup" or "OwnerBaseGroup" when !_values.ContainsKey(member):
                    // The reference (the catalogue) a group lies in, the group a document lies in: the nearest of its owners that is one.
                    for (var owner = _owner; owner != null; owner = owner._owner)
                    {
                        if (type.IsInstanceOfType(owner))
                        {
                            return owner;
                        }
                    }

                    break;
                case "OwnerGroup" when !_values.ContainsKey(member):
                    // The group an object was made for (the registry's CreateStringPropertyDefinition(propDefGroup, ..)).
                    return _values.Values.FirstOrDefault(type.IsInstanceOfType);
                case "TableSettings" when IsModelContract(type) && !_values.ContainsKey(member):
                    // A structure item's table settings, which the engine makes with the item, are its own.
                    var settings = (ModelObjectProxy)Create(type);
                    Own(settings);
                    _values[member] = settings;
                    return settings;
                case "Data" when type == typeof(IPublisher) && !_values.ContainsKey(member):
                    // An item's data changes are published by the item itself.
                    return this;
                case "Data" when type == typeof(IPropertyValueOwnerData) && !_values.ContainsKey(member):
                    // A property owner's stored data, by which its values are looked up: its identifier.
                    var data = (ModelObjectProxy)Create(type);
                    data.SetValue(nameof(IPropertyValueOwnerData.Identifier), CoreObjectIdentifier.Create(_typeId, _objectId));
                    _values[member] = data;
                    return data;
                case not null when (member.StartsWith("CurrentUserCan") || member == "CurrentUserHasPermission") && type == typeof(bool) && !_values.ContainsKey(member):
                    return CurrentUserIsAdministrator();
                case "IsInFavorites" when type == typeof(bool) && !_values.ContainsKey(member):
                    // Whether the current user's favorites catalog holds it, there or in a group below.
                    return CurrentUser()?.Options.FavoritesCatalog is IFavoritesCatalog favorites && favorites.IsThereFavoriteHereOrBelow(this as IAbleToBeFavorite);
                case not null when member.StartsWith("CanChange") && type == typeof(bool) && !_values.ContainsKey(member):
                    // What may be changed (a right's CanChangeRead) may be while it lives, as Can..() answers.
                    return !_deleted;
                case not null when member.StartsWith("Can") && type == typeof(bool) && IsTickets(_contract) && !_values.ContainsKey(member):
                    // What the current user may do with a ticket or its messages (CanComment, CanRevoke): what an administrator may.
                    return !_deleted && CurrentUserIsAdministrator();
            }

            if (_values.TryGetValue(member, out var value) && (value == null || type.IsInstanceOfType(value)))
            {
                return value ?? Default(type);
            }

            // A registry that an object names is the one its owners hold (a made user's SecurityManager is its security model's).
            for (var owner = _owner; owner != null && IsRegistry(type) && !IsRegistry(_contract); owner = owner._owner)
            {
                lock (owner._values)
                {
                    if (owner._values.TryGetValue(member, out var held) && type.IsInstanceOfType(held))
                    {
                        return held;
                    }
                }
            }

            var made = NewCollection(type) ?? (IsModelContract(type) && (IsRegistry(_contract) || IsRegistry(type)) ? Create(SystemContract(MostSpecificContract(type, member))) : null);
            if (made != null)
            {
                if (made is ModelObjectProxy madeProxy)
                {
                    madeProxy._owner = this;
                }

                _values[member] = made;
                return made;
            }

            return Default(type);
        }

        /// <summary>
        /// This object made <paramref name="made"/>: it is its owner, and the members named after this object's contract
        /// (ICatalog.Reference, IGroup.ParentCatalog, IElement.OwnerGroup), or its parent that this object can be
        /// (IViewpointGroup.ParentCatalog, IDocumentGroup.ParentGroup), are this object.
        /// </summary>
        private void Own(ModelObjectProxy made)
        {
            made._owner = this;
            var ownerName = _contract.Name.Substring(1);
            foreach (var property in AllProperties(made._contract).Where(property => (property.Name.EndsWith(ownerName) || property.Name.StartsWith("Parent"))
                                                                                     && property.PropertyType.IsInstanceOfType(this)))
            {
                made.SetValue(property.Name, this);
            }
        }

        /// <summary> Whether the current user of the storage this object belongs to is in its administrators' role. </summary>
        private bool CurrentUserIsAdministrator()
        {
            return CurrentUser()?.IsAdministrator == true;
        }

        /// <summary> The current user of the storage this object belongs to. </summary>
        private IUser CurrentUser()
        {
            return SecurityManager()?.CurrentUser;
        }

        /// <summary> The security manager of the storage this object belongs to: its security model's, or the one that holds it (a made permission). </summary>
        private ISecurityManager SecurityManager()
        {
            for (var owner = this; owner != null; owner = owner._owner)
            {
                ISecurityModelRegistry securityModelRegistry;
                lock (owner._values)
                {
                    // The security model's own objects (its permissions) are found through the model itself.
                    securityModelRegistry = owner as ISecurityModelRegistry ?? owner._values.Values.OfType<ISecurityModelRegistry>().FirstOrDefault();
                }

                if (securityModelRegistry != null || owner is ISecurityManager)
                {
                    return securityModelRegistry?.SecurityManager ?? (ISecurityManager)owner;
                }
            }

            return null;
        }

        private object GetValue(string member)
        {
            return _values.TryGetValue(member, out var value) ? value : null;
        }

        private void SetValue(string member, object value)
        {
            if (value is PasswordHash passwordHash)
            {
                // A user's password is kept as its hash, salt, algorithm and iterations.
                _values["PasswordHash"] = passwordHash.Hash;
                _values["PasswordSalt"] = passwordHash.Salt;
                _values["PasswordAlgorithm"] = (int)passwordHash.HashAlgorithmTypeCode;
                _values["PasswordIterationsCount"] = passwordHash.IterationsCount;
                return;
            }

            // A member set in a transaction is set back if it is rolled back.
            var had = _values.TryGetValue(member, out var old);
            TransactionManager.Record(() =>
            {
                lock (_values)
                {
                    if (had)
                    {
                        _values[member] = old;
                    }
                    else
                    {
                        _values.Remove(member);
                    }
                }
            });
            _values[member] = value;
        }

        /// <summary> Adds <paramref name="item"/> to or removes it from <paramref name="collection"/> of <paramref name="itemType"/> (<see cref="AddItem{T}"/>, <see cref="RemoveItem{T}"/>). </summary>
        private static void ChangeCollection(string change, Type itemType, object collection, object item)
        {
            typeof(ModelObjectProxy).GetMethod(change, BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(itemType).Invoke(null, new[] { collection, item });
        }

        /// <summary>
        /// Both ends of an association hold each other: <paramref name="other"/>'s collection named after this object's contract
        /// (a user's Roles, when a role took the user) takes this object too (<see cref="AddItem{T}"/>), or gives it up.
        /// </summary>
        private void OtherEnd(ModelObjectProxy other, string change)
        {
            var property = AllProperties(other._contract).FirstOrDefault(property =>
                property.Name == _contract.Name.Substring(1) + "s" && ItemType(property.PropertyType) == _contract);
            if (property != null)
            {
                lock (other._values)
                {
                    ChangeCollection(change, _contract, other.Read(property.Name, property.PropertyType), this);
                }
            }
        }

        /// <summary>
        /// The first item of this object's collections (for a registry: also of the registries it holds) that is a
        /// <paramref name="type"/> and whose members equal the arguments; a list of runtime classes is no member and is passed over.
        /// </summary>
        private object Find(Type type, object[] args, ParameterInfo[] parameters)
        {
            var searched = IsRegistry(_contract) ? RegistryCollections(new HashSet<ModelObjectProxy>()) : Collections();
            foreach (var item in searched.SelectMany(collection => collection.Cast<object>().ToList()))
            {
                if (!type.IsInstanceOfType(item))
                {
                    continue;
                }

                var matches = true;
                for (var i = 0; i < args.Length && matches; i++)
                {
                    if (args[i] is IEnumerable<IRunTimeClass>)
                    {
                        continue;
                    }

                    var proxy = item as ModelObjectProxy;
                    matches = proxy != null && (i < parameters.Length && Equals(proxy.GetValue(parameters[i].Name), args[i])
                                                || proxy._values.Values.Any(value => Equals(value, args[i]))
                                                || args[i] is Guid id && Equals(proxy.GetValue("Id"), id)
                                                || args[i] is CoreObjectIdentifier identifier && identifier.TypeId == proxy._typeId && identifier.ObjectId == proxy._objectId && !proxy._deleted);
                }

                if (matches)
                {
                    return item;
                }
            }

            return Default(type);
        }

        private IEnumerable<IEnumerable> Collections()
        {
            return _values.Values.OfType<IEnumerable>().Where(value => value is not string).ToList();
        }

        /// <summary> The collections of this registry, of the registries it holds and of the objects in them, each searched once. </summary>
        private IEnumerable<IEnumerable> RegistryCollections(HashSet<ModelObjectProxy> visited)
        {
            if (!visited.Add(this))
            {
                return [];
            }

            List<object> values;
            lock (_values)
            {
                values = _values.Values.ToList();
            }

            // An object a registry or a model object names (the property definitions' catalogue, a link definition's ends) is
            // searched as its collections' items are.
            var named = values.OfType<ModelObjectProxy>().Where(value => !IsRegistry(value._contract)).ToList();
            var collections = values.OfType<IEnumerable>().Where(value => value is not string).Append(named).ToList();
            var held = values.OfType<ModelObjectProxy>().Where(value => IsRegistry(value._contract))
                .Concat(collections.SelectMany(collection => collection.Cast<object>().ToList()).OfType<ModelObjectProxy>());
            // What an item owns, made with it (a reference's document catalog), is searched as its collections' items are.
            var owned = IsRegistry(_contract) ? [] : values.OfType<ModelObjectProxy>().Where(value => value._owner == this).ToList();
            return collections.Append(owned).Concat(held.Concat(owned).ToList().SelectMany(proxy => proxy.RegistryCollections(visited))).ToList();
        }

        /// <summary> Adds <paramref name="item"/> to the first collection member of the contract whose items it can be, the most specific first (ICatalog: Catalogs before Entries). </summary>
        private bool AddToCollection(object item)
        {
            if (item == null)
            {
                return false;
            }

            foreach (var property in AllProperties(_contract).OrderByDescending(property => ItemType(property.PropertyType)?.GetInterfaces().Length ?? -1))
            {
                var itemType = ItemType(property.PropertyType);
                if (itemType == null || !itemType.IsInstanceOfType(item) || !property.CanRead)
                {
                    continue;
                }

                var collection = Read(property.Name, property.PropertyType);
                var add = typeof(ModelObjectProxy).GetMethod(nameof(AddItem), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(itemType);
                return (bool)add.Invoke(null, new[] { collection, item });
            }

            return false;
        }

        /// <summary>
        /// Puts <paramref name="item"/>, if it is in none yet, into each collection of the contract that takes it (a document's
        /// DocumentOwners and Elements), but those made of others' items (IDocumentOwner.AllDocuments).
        /// </summary>
        private bool Link(object item)
        {
            if (Collections().Any(collection => collection.Cast<object>().Contains(item)))
            {
                return false;
            }

            var linked = false;
            foreach (var property in AllProperties(_contract).DistinctBy(property => property.Name)
                         .Where(property => property.CanRead && !property.Name.StartsWith("All") && ItemType(property.PropertyType)?.IsInstanceOfType(item) == true))
            {
                var collection = Read(property.Name, property.PropertyType);
                var add = typeof(ModelObjectProxy).GetMethod(nameof(AddItem), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(ItemType(property.PropertyType));
                linked |= (bool)add.Invoke(null, new[] { collection, item });
            }

            return linked;
        }

        /// <summary> A document owner holds what it owns as its owned documents too (AllDocuments: the document and its owner). </summary>
        private void OwnDocument(ModelObjectProxy document, bool owning)
        {
            var allDocuments = (ModelCollection<Extensions.Model.Documents.IOwnedDocument>)Read("AllDocuments", typeof(IModelCollection<Extensions.Model.Documents.IOwnedDocument>));
            if (!owning)
            {
                allDocuments.Assign(allDocuments.Where(owned => !ReferenceEquals(owned.Document, document)).ToList());
                return;
            }

            var ownedDocument = (ModelObjectProxy)Create(typeof(Extensions.Model.Documents.IOwnedDocument));
            ownedDocument.SetValue("Document", document);
            ownedDocument.SetValue("DocumentOwner", this);
            ownedDocument._owner = this;
            AddItem<Extensions.Model.Documents.IOwnedDocument>(allDocuments, (Extensions.Model.Documents.IOwnedDocument)ownedDocument);
        }

        private bool RemoveFromCollections(object item)
        {
            var removed = false;
            foreach (var collection in Collections())
            {
                var itemType = ItemType(collection.GetType());
                if (itemType == null || !itemType.IsInstanceOfType(item))
                {
                    continue;
                }

                var remove = typeof(ModelObjectProxy).GetMethod(nameof(RemoveItem), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(itemType);
                removed |= (bool)remove.Invoke(null, new[] { collection, item });
            }

            return removed;
        }

        private static bool PushItem<T>(object collection, T item)
        {
            RecordItems<T>(collection);
            return SetItems(collection, ((IEnumerable<T>)collection).Where(existing => !Equals(existing, item)).Prepend(item).ToList());
        }

        /// <summary> <paramref name="collection"/> is given back the items it holds now if the active transaction is rolled back. </summary>
        private static void RecordItems<T>(object collection)
        {
            if (collection is IEnumerable<T> held)
            {
                var items = held.ToList();
                TransactionManager.Record(() => SetItems(collection, items));
            }
        }

        private static bool SetItems<T>(object collection, List<T> items)
        {
            switch (collection)
            {
                case ModelCollection<T> modelCollection:
                    modelCollection.Assign(items);
                    return true;
                case ICollection<T> plain:
                    plain.Clear();
                    items.ForEach(plain.Add);
                    return true;
            }

            return false;
        }

        private static bool AddItem<T>(object collection, T item)
        {
            RecordItems<T>(collection);
            switch (collection)
            {
                case ModelCollection<T> modelCollection:
                    modelCollection.Assign(modelCollection.Append(item));
                    return true;
                case ICollection<T> plain:
                    plain.Add(item);
                    return true;
            }

            return false;
        }

        private static bool RemoveItem<T>(object collection, T item)
        {
            RecordItems<T>(collection);
            switch (collection)
            {
                case ModelCollection<T> modelCollection when modelCollection.Contains(item):
                    modelCollection.Assign(modelCollection.Where(existing => !Equals(existing, item)));
                    return true;
                case ICollection<T> plain:
                    return plain.Remove(item);
            }

            return false;
        }

        private static IEnumerable<MethodInfo> AllMethods(Type contract)
        {
            return new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(type => type.GetMethods());
        }

        private static IEnumerable<PropertyInfo> AllProperties(Type contract)
        {
            return new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(type => type.GetProperties());
        }

        private static Type ItemType(Type collectionType)
        {
            return collectionType.IsGenericType && typeof(IEnumerable).IsAssignableFrom(collectionType) && collectionType.GetGenericArguments().Length == 1
                ? collectionType.GetGenericArguments()[0]
                : collectionType.GetInterfaces().FirstOrDefault(type => type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
        }

        private static object NewCollection(Type type)
        {
            if (type.IsGenericType && type.GetGenericArguments().Length == 2)
            {
                var dictionary = typeof(Dictionary<,>).MakeGenericType(type.GetGenericArguments());
                return type.IsAssignableFrom(dictionary) ? Activator.CreateInstance(dictionary) : null;
            }

            if (!type.IsGenericType || type.GetGenericArguments().Length != 1)
            {
                return null;
            }

            var itemType = type.GetGenericArguments()[0];
            var modelCollection = typeof(ModelCollection<>).MakeGenericType(itemType);
            if (type.IsAssignableFrom(modelCollection))
            {
                return Activator.CreateInstance(modelCollection, new object[] { null });
            }

            var list = typeof(List<>).MakeGenericType(itemType);
            if (type.IsAssignableFrom(list))
            {
                return Activator.CreateInstance(list);
            }

            var set = typeof(HashSet<>).MakeGenericType(itemType);
            return type.IsAssignableFrom(set) ? Activator.CreateInstance(set) : null;
        }

        /// <summary> The contract named by what a Create.. method makes or a member holds (CreateStringPropertyDefinition: IStringPropertyDefinition, IUserOptions.FavoritesCatalog: IFavoritesCatalog), if it is a <paramref name="returnType"/>. </summary>
        private static Type MostSpecificContract(Type returnType, string made)
        {
            return returnType.Assembly.GetTypes().FirstOrDefault(type => type.Name == "I" + made && type.IsInterface && returnType.IsAssignableFrom(type)) ?? returnType;
        }

        /// <summary> A system property definition a registry names (CodePropDef) is a string property definition, the plainest kind; other system objects are of the contract named. </summary>
        private static Type SystemContract(Type type)
        {
            return type == typeof(Extensions.Model.PropertyDefinitions.IPropertyDefinition) ? typeof(Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition) : type;
        }

        /// <summary> Registries, managers, factories and options, and what a registry holds, are the engine's own objects: they exist once read. </summary>
        private static bool IsRegistry(Type type)
        {
            return type.Name.EndsWith("Registry") || type.Name.EndsWith("Manager") || type.Name.EndsWith("ModelObjectsFactory") || type.Name.EndsWith("Options");
        }

        private static bool IsTickets(Type contract)
        {
            return (contract.Namespace ?? string.Empty).StartsWith("Welletec.Polynom.Wrapper.Tickets");
        }

        private static bool IsModelContract(Type type)
        {
            return type.IsInterface && !type.IsGenericType && ModelNamespaces.Any(modelNamespace => (type.Namespace ?? string.Empty).StartsWith(modelNamespace));
        }

        private static object Default(Type type)
        {
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
