// Stand-in for the catalogue engine: ModelObjectProxy, the one in-memory model object behind every contract of the property model. Not the real engine.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Identificable;
using Welletec.Polynom.Engine.Core.Entity;
using Welletec.Polynom.Engine.Runtimemodel.Classes;
using Welletec.Polynom.Engine.Runtimemodel.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties
{
    /// <summary>
    /// A model object of the property model (and of its measurements model), made for any of its contracts: it keeps its members' values by name.
    /// A property returns what was set or assigned to it; registries, and the system objects a registry names, are made
    /// the first time they are read; collections are real collections.
    /// Create..(..) makes a model object, stores the arguments by their parameter names and adds it to the first
    /// collection of the owner that takes it; Add../Remove.. add to and remove from that collection; Get../Find..
    /// search the collections for the object whose members equal the arguments; Delete() ends the object's life and takes
    /// it out of its owner's collections. Its location (GetDefaultLocation()) is the path of its owners down to it.
    /// An item's security object is its own, made the first time it is read; what the current user may do
    /// (CurrentUserCan..) is what the administrators' role may do: all, if the current user is in it.
    /// </summary>
    public partial class ModelObjectProxy : DispatchProxy
    {
        private static readonly string[] ModelNamespaces = ["Welletec.Polynom.Wrapper.Properties", "Welletec.Polynom.Wrapper.Measurements"];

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
            modelObject._typeId = TypeIds.GetOrAdd(contract, EngineTypeId);
            var lastId = LastObjectIds.GetOrAdd(contract, _ => new int[1]);
            modelObject._objectId = Interlocked.Increment(ref lastId[0]);
            return modelObject;
        }

        /// <summary>
        /// The code of the engine's type behind <paramref name="contract"/>, from the one code space: that of its data
        /// class (IReference: ReferenceData, the nearest to the contract's namespace), or else of its name (ICatalogSecurity: "CatalogSecurity").
        /// </summary>
        private static short EngineTypeId(Type contract)
        {
            var name = contract.Name.Substring(1);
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
                return TryInvokeSearch(method, args ?? Array.Empty<object>(), out var searched) ? searched : InvokeLocked(method, args ?? Array.Empty<object>());
            }
        }

        private object InvokeLocked(MethodInfo method, object[] args)
        {
            var name = method.Name;
            var returnType = method.ReturnType;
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
                    // A deleted object is no more among what its owner holds.
                    _owner?.RemoveFromCollections(this);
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
                var created = Create(MostSpecificContract(returnType, name.Substring("Create".Length)));
                var createdProxy = (ModelObjectProxy)created;
                Own(createdProxy);
                for (var i = 0; i < parameters.Length; i++)
                {
                    createdProxy.SetValue(args[i] is Guid ? "Id" : parameters[i].Name, args[i]);

                    // Made for a parent (the registry's CreateGroup(id, parentGroup, name)): the parent owns it and holds it.
                    if (parameters[i].Name!.StartsWith("parent") && args[i] is ModelObjectProxy parent)
                    {
                        parent.Own(createdProxy);
                        parent.AddToCollection(created);
                    }
                }

                AddToCollection(created);
                return created;
            }

            if (name.StartsWith("Add") && args.Length > 0 && !IsModelContract(returnType))
            {
                var added = AddToCollection(args[0]);
                return returnType == typeof(bool) ? added : Default(returnType);
            }

            if (name.StartsWith("Remove") && args.Length > 0)
            {
                var removed = RemoveFromCollections(args[0]);
                return returnType == typeof(bool) ? removed : Default(returnType);
            }

            if (name.StartsWith("Set") && args.Length > 0 && returnType == typeof(void))
            {
                SetValue(name.Substring(3), args[^1]);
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
                case "StructureItemReference" or "BaseCatalog" when !_values.ContainsKey(member):
                    // The reference (the catalogue) a group lies in: the nearest of its owners that is one.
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
                case not null when member.StartsWith("CurrentUserCan") && type == typeof(bool) && !_values.ContainsKey(member):
                    return CurrentUserIsAdministrator();
            }

            if (_values.TryGetValue(member, out var value) && (value == null || type.IsInstanceOfType(value)))
            {
                return value ?? Default(type);
            }

            var made = NewCollection(type) ?? (IsModelContract(type) && (IsRegistry(_contract) || IsRegistry(type)) ? Create(SystemContract(type)) : null);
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
        /// (ICatalog.Reference, IGroup.ParentCatalog, IElement.OwnerGroup) are this object.
        /// </summary>
        private void Own(ModelObjectProxy made)
        {
            made._owner = this;
            var ownerName = _contract.Name.Substring(1);
            foreach (var property in AllProperties(made._contract).Where(property => property.Name.EndsWith(ownerName) && property.PropertyType.IsInstanceOfType(this)))
            {
                made.SetValue(property.Name, this);
            }
        }

        /// <summary> Whether the current user of the storage this object belongs to is in its administrators' role. </summary>
        private bool CurrentUserIsAdministrator()
        {
            for (var owner = this; owner != null; owner = owner._owner)
            {
                ISecurityModelRegistry securityModelRegistry;
                lock (owner._values)
                {
                    securityModelRegistry = owner._values.Values.OfType<ISecurityModelRegistry>().FirstOrDefault();
                }

                if (securityModelRegistry != null)
                {
                    return securityModelRegistry.SecurityManager.CurrentUser?.IsAdministrator == true;
                }
            }

            return false;
        }

        private object GetValue(string member)
        {
            return _values.TryGetValue(member, out var value) ? value : null;
        }

        private void SetValue(string member, object value)
        {
            _values[member] = value;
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

            var collections = values.OfType<IEnumerable>().Where(value => value is not string).ToList();
            var held = values.OfType<ModelObjectProxy>().Where(value => IsRegistry(value._contract))
                .Concat(collections.SelectMany(collection => collection.Cast<object>().ToList()).OfType<ModelObjectProxy>());
            return collections.Concat(held.ToList().SelectMany(proxy => proxy.RegistryCollections(visited))).ToList();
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

        private static bool AddItem<T>(object collection, T item)
        {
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

        /// <summary> The contract named by what a Create.. method makes (CreateStringPropertyDefinition: IStringPropertyDefinition), if it is a <paramref name="returnType"/>. </summary>
        private static Type MostSpecificContract(Type returnType, string made)
        {
            return returnType.Assembly.GetTypes().FirstOrDefault(type => type.Name == "I" + made && type.IsInterface && returnType.IsAssignableFrom(type)) ?? returnType;
        }

        /// <summary> A system property definition a registry names (CodePropDef) is a string property definition, the plainest kind; other system objects are of the contract named. </summary>
        private static Type SystemContract(Type type)
        {
            return type == typeof(Extensions.Model.PropertyDefinitions.IPropertyDefinition) ? typeof(Extensions.Model.BaseProperties.TextBasedProperties.IStringPropertyDefinition) : type;
        }

        /// <summary> Registries, managers and factories, and what a registry holds, are the engine's own objects: they exist once read. </summary>
        private static bool IsRegistry(Type type)
        {
            return type.Name.EndsWith("Registry") || type.Name.EndsWith("Manager") || type.Name.EndsWith("ModelObjectsFactory");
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
