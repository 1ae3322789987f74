/*
 * Wraps a document file object from the properties extension model and exposes it through the
 * FullMdm IFile API. The constructor keeps the wrapped file, subscribes to it and builds the
 * identifier. The setters for name, description, dates and body do not assign directly; they hand
 * FileLogger a lambda that performs the assignment on the wrapped file, so the edit is logged.
 * Property, contract and scope operations either call the wrapped file directly or go through
 * Registry.PropertyOwnerBehavior. Wrapped results are turned back into API objects with
 * Registry.Factory.Create.
 */
using Welletec.Polynom.Common.ManagedRef;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
internal partial class File : ApiObject, IFile
{
    /// <summary>
    /// Holders for the collection wrappers returned by the collection properties below. Each getter
    /// passes its holder by ref to an Ensure call, so the holder is filled on access rather than in
    /// the constructor.
    /// </summary>
    private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;

    private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;

    private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;

    private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;

    private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;

    private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;

    public File(
        Wrapper.Properties.Extensions.Model.Documents.IFile wrapperFile,
        IFullMdmRegistry registry,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper) : base(subscriptionsManager, objectIdMapper, registry)
    {
        WrapperFile = wrapperFile;
        // Subscribes the wrapped file to the main subscriber at the highest priority before
        // anything else reads it.
        MainPropertySubscriber.SubscribeTo(WrapperFile, new SubscriptionInfo(SubscriptionPriority.Highest),
            SubscriptionMode.Default);

        // Parsing the name of ObjectType.File gives back that same enum value. The identifier
        // pairs it with the wrapped object's id; if parsing failed, Identifier would stay
        // unassigned.
        if (Enum.TryParse(nameof(ObjectType.File), out ObjectType type))
        {
            Identifier = new ApiObjectIdentifier(type, WrapperFile.ObjectId);
        }
    }

    /// <summary>
    /// Read from the registry on every access rather than stored in a field.
    /// </summary>
    private FileLogger FileLogger => Registry.EventLoggersSource.FileLogger;

    public Wrapper.Properties.Extensions.Model.Documents.IFile WrapperFile { get; }

    public override ObjectStorageType WrapperStorageType => WrapperFile.StorageType.ToObjectStorageType();

    public override bool WrapperWriteAccess => WrapperFile.WriteAccess;

    public Protection GetProtection()
    {
        // Casts the wrapped protection value to this API's Protection enum, keeping its numeric
        // value.
        return (Protection)WrapperFile.GetProtection();
    }

    /// <summary>
    /// Passes null to the factory when the wrapped file has no tile image. The as cast yields null
    /// if the created object is not an image value.
    /// </summary>
    public IImagePropertyValue TileImage =>
        Registry.Factory.Create(WrapperFile.TileImage?.Value) as IImagePropertyValue;

    public string Name
    {
        get => WrapperFile.Name;
        set
        {
            string oldValue = Name;
            string newValue = value;

            // Equal strings skip both the write and the log entry, so assigning the current name
            // changes nothing.
            if (oldValue != newValue)
            {
                // The lambda gets the wrapped file and the new value from the logger and performs
                // the real assignment. Its middle parameter is not used.
                FileLogger.LogPropertyEditing<string>(
                    (file, _, newValue) =>
                    {
                        file.Name = newValue;
                    },
                    WrapperFile,
                    StringResources.Name,
                    oldValue,
                    newValue);
            }
        }
    }

    [GenerationOptions(GenerationOptions.IsRtf)]
    public string Description
    {
        get => WrapperFile.Description;
        set
        {
            string oldDescription = Description;
            string newDescription = value;

            if (oldDescription != newDescription)
            {
                // Uses the logging variant without values for this RTF text. The lambda ignores
                // all its parameters and assigns the captured newDescription.
                FileLogger.LogPropertyEditingWithoutValues<string>(
                    (file, _, _) =>
                    {
                        file.Description = newDescription;
                    },
                    WrapperFile,
                    StringResources.Description,
                    oldDescription,
                    newDescription);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public DateTime CreationDate
    {
        get => WrapperFile.CreationDate;
        set
        {
            DateTime oldValue = CreationDate;
            DateTime newValue = value;

            // DateTime values are compared with !=, so only a different date and time triggers a
            // logged write.
            if (oldValue != newValue)
            {
                FileLogger.LogPropertyEditing<DateTime>(
                    (file, _, newValue) =>
                    {
                        file.CreationDate = newValue;
                    },
                    WrapperFile,
                    StringResources.CreationDate,
                    oldValue,
                    newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Attribute)]
    public DateTime ModificationDate
    {
        get => WrapperFile.ModificationDate;
        set
        {
            DateTime oldValue = ModificationDate;
            DateTime newValue = value;

            if (oldValue != newValue)
            {
                // Logged under the LastModifiedDate resource name rather than one matching the
                // property name.
                FileLogger.LogPropertyEditing<DateTime>(
                    (file, _, newValue) =>
                    {
                        file.ModificationDate = newValue;
                    },
                    WrapperFile,
                    StringResources.LastModifiedDate,
                    oldValue,
                    newValue);
            }
        }
    }

    [MetaMemberType(MemberTypes.Role)]
    public byte[] Body
    {
        get => WrapperFile.Body;
        set
        {
            byte[] oldValue = Body;
            byte[] newValue = value;

            // There is no equality check here, so every assignment is logged and written, even one
            // with the same bytes. Arrays would only compare by reference anyway.
            FileLogger.LogPropertyEditingWithoutValues<byte[]>(
                (file, _, newValue) =>
                {
                    file.Body = newValue;
                },
                WrapperFile,
                StringResources.FileBody,
                oldValue,
                newValue);
        }
    }

    public IModelCollection<IProperty> GetProperties(
        IBaseGroup contextGroup,
        PropertyCollectionOptions options = PropertyCollectionOptions.Default)
    {
        // contextGroup is not used; the result depends only on options.
        return GetProperties(options);
    }

    public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
    {
        // The new property starts with the definition's default value. The measure unit below is
        // null when the definition has no default unit.
        var propertyValue = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
        // Casting to the concrete PropertyDefinition throws InvalidCastException for any other
        // IPropertyDefinition implementation.
        var measureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
        ((PropertyDefinition)propertyDefinition).AssignPropertyValue(
            WrapperFile,
            propertyDefinition.WrapperPropertyDefinition,
            propertyValue,
            measureUnit,
            out _);
    }

    /// <summary>
    /// Создает свойства в данном объекте из переданных определений свойств
    /// </summary>
    /// <param name="propertyDefinitions"></param>
    public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
    {
        // Definitions are created one by one, in enumeration order, with no check for duplicates.
        foreach (var definition in propertyDefinitions)
        {
            CreateOwnProperty(definition);
        }
    }

    public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
    {
        // Removal is done by the concrete definition against the wrapped file, and its result is
        // passed back unchanged.
        return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperFile);
    }

    [GenerationOptions(GenerationOptions.UseServerRealization)]
    public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract,
        IPropertyValueData data)
    {
        // The definition does the work and receives this API object rather than the wrapped file.
        return definition.AssignPropertyValue(this, contract, data);
    }

    public void Evaluate()
    {
        // Runs formula evaluation on the wrapped file through its property owner view, passing
        // null and false as the other arguments.
        Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, null, false);
    }

    public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract,
        IPropertyValueData valueData)
    {
        return definition.IsValueValidByUniqueness(this, contract, valueData);
    }

    /// <summary>Владелец файла.</summary>
    public IDocument Document => Registry.Factory.Create(WrapperFile.FilesOwner) as IDocument;

    public void Delete()
    {
        // The delete runs inside the logger's callback, so it is recorded against the wrapped
        // file.
        FileLogger.LogDeleting(() =>
        {
            WrapperFile.Delete();
        }, WrapperFile);
    }

    public IContractRealization RealizeContract(IContract contract)
    {
        // The contract is passed as the API object, and the wrapped realization returned is
        // converted back with the factory.
        var wrapperResult = Registry.PropertyOwnerBehavior.RealizeContract(WrapperFile, contract);
        return Registry.Factory.Create(wrapperResult) as IContractRealization;
    }

    public bool DerealizeContract(IContract contract)
    {
        return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperFile, contract);
    }

    /// <summary>
    /// Добавляет динамическое свойство в объект.
    /// </summary>
    /// <param name="contractPropertySource">Источник свойства</param>
    public void AddDynamicProperty(IContractPropertySource contractPropertySource)
    {
        Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperFile, contractPropertySource);
    }

    /// <inheritdoc />
    public IModelCollection<IContract> RealizedContracts =>
        (Registry.Factory.EnsureCollectionMember(ref _realizedContractsMember, WrapperFile.RealizedContracts,
            this)).Collection;

    /// <inheritdoc />
    public IModelCollection<IContract> AllContracts =>
        (Registry.Factory.EnsureCollectionMember(ref _allContractsMember, WrapperFile.AllContracts, this)).Collection;

    /// <inheritdoc />
    public IModelCollection<IConcept> InheritedConcepts =>
        (Registry.Factory.EnsureCollectionMember(ref _inheritedConceptsMember, WrapperFile.InheritedConcepts,
            this)).Collection;

    /// <inheritdoc />
    public IModelCollection<IConcept> AutoAppointedConcepts =>
        (Registry.Factory.EnsureCollectionMember(ref _autoAppointedConceptsMember, WrapperFile.AutoAppointedConcepts,
            this)).Collection;

    /// <inheritdoc />
    public IModelCollection<IProperty> Properties =>
        Registry.EnsureCollectionWrappingMember(ref _propertiesMember, () => WrapperFile.Properties, this,
            nameof(Properties)).Collection;

    /// <inheritdoc />
    public IModelCollection<IPropertyOwnerScope> Scopes =>
        (Registry.Factory.EnsureCollectionMember(ref _scopesMember, WrapperFile.Scopes, this)).Collection;

    /// <summary>
    /// Size, IsEmpty and FilesOwner read straight from the wrapped file each time and cache
    /// nothing.
    /// </summary>
    [MetaMemberType(MemberTypes.Attribute)]
    public int Size => WrapperFile.Size;

    [MetaMemberType(MemberTypes.Attribute)]
    public bool IsEmpty => WrapperFile.IsEmpty;

    /// <summary>
    /// Comes from the same wrapped FilesOwner as Document above. Only the cast target differs, so
    /// either can be null while the other is not.
    /// </summary>
    [MetaMemberType(MemberTypes.Role)]
    public IFilesOwner FilesOwner => Registry.Factory.Create(WrapperFile.FilesOwner) as IFilesOwner;

    public Guid Id => WrapperFile.Id;
    public Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperFile;
    public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default) {
        // The API options are converted to the wrapped model's options before the query.
        var wPropertyOwnerModelCollection = WrapperFile.GetProperties(options.FromPropertyCollectionOptions());
        // A new collection is built on every call, giving a fresh snapshot that is not cached,
        // unlike the Properties member.
        var collection = new Wrapper.Common.Extensions.Model.ModelCollection<IProperty>(SubscriptionsManager);
        // The direct cast throws if the factory returns something that is not an IProperty,
        // whereas most other lookups here use as and yield null.
        collection.Assign(wPropertyOwnerModelCollection.Select(item => (IProperty)Registry.Factory.Create(item)));
        return collection;
    }

    public IPropertyValue GetPropertyValue(string propDefCode) {

        var result = WrapperFile.GetPropertyValue(propDefCode);
        return Registry.Factory.Create(result) as IPropertyValue;
    }

    public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false) {

        // A null contract is passed on as null to the wrapped lookup.
        var result = WrapperFile.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
        return Registry.Factory.Create(result) as IProperty;
    }

    public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false) {

        // A null qualifier is likewise passed on as null to the wrapped lookup.
        var result = WrapperFile.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
        return Registry.Factory.Create(result) as IProperty;
    }

    public IContractRealization GetContractRealization(IContract contract) {

        var result = WrapperFile.GetContractRealization(contract?.WrapperContract);
        return Registry.Factory.Create(result) as IContractRealization;
    }

    public bool CanRealizeContract(IContract contract) {
        // The Can and Realizes checks pass a null contract on as null.
        return WrapperFile.CanRealizeContract(contract?.WrapperContract);
    }

    public bool CanDerealizeContract(IContract contract) {
        return WrapperFile.CanDerealizeContract(contract?.WrapperContract);
    }

    public bool Realizes(IContract contract) {
        return WrapperFile.Realizes(contract?.WrapperContract);
    }


    /// <summary>
    /// Returns false when WrapperFile is null instead of throwing.
    /// </summary>
    public override bool WrapperIsAlive() => WrapperFile?.IsAlive ?? false;

    public override void WrapperSignAllDerived() {
        // The base class signs its part first, and then the wrapped file signs its derived
        // objects.
        base.WrapperSignAllDerived();
        WrapperFile?.SignAllDerived();
    }

    /// <summary>
    /// These views, like WrapperPropertyOwner, all return the same wrapped file instance through
    /// different interfaces.
    /// </summary>
    public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperFile;

    public Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperFile;

    public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperFile;

    public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperFile;

    public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperFile;
}
