/*
 * Adapts a wrapper-layer ticket object to the FullMdm API model: members read or write
 * WrapperTicket, convert enums with extension helpers, and turn returned wrapper objects into API
 * objects through Registry.Factory. The constructor stores the wrapper ticket, subscribes this
 * object to it at high priority and derives Identifier from the ticket object type and the
 * wrapper's ObjectId. Collection members are built through the factory or registry and kept in
 * SoftReference fields passed by ref. Property-definition work is handed to PropertyDefinition
 * casts or to Registry.PropertyOwnerBehavior, with this ticket or its wrapper as the owner.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

using Welletec.Polynom.Engine.Common.Interfaces;

using Welletec.Polynom.Common.ManagedRef;

using Welletec.Polynom.Common.Subscriptions;

using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;


namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    [GenerationOptionsAttribute(GenerationOptions.ShouldBeGenerated)]
    internal partial class Ticket : ApiObject, ITicket
    {
        /// <summary>
        /// Each field holds the wrapping member for one collection property below; the shown code
        /// only passes these fields by ref to EnsureCollectionMember or
        /// EnsureCollectionWrappingMember, which receive the field so they can store or reuse the
        /// member there.
        /// </summary>
        private SoftReference<ICollectionWrappingMember<IProperty>> _propertiesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _allContractsMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _autoAppointedConceptsMember;
        private SoftReference<ICollectionWrappingMember<IBusinessProcessDisplayItem>> _businessProcessDisplayItemsMember;
        private SoftReference<ICollectionWrappingMember<ITicketMessage>> _commentsMember;
        private SoftReference<ICollectionWrappingMember<IFile>> _filesMember;
        private SoftReference<ICollectionWrappingMember<IConcept>> _inheritedConceptsMember;
        private SoftReference<ICollectionWrappingMember<ITicketMessage>> _messagesMember;
        private SoftReference<ICollectionWrappingMember<IContract>> _realizedContractsMember;
        private SoftReference<ICollectionWrappingMember<IPropertyOwnerScope>> _scopesMember;
        private SoftReference<ICollectionWrappingMember<ITicketMessage>> _systemEventsMember;

        public Ticket(Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket wrapperTicket, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Must be assigned first, because the subscription and the identifier below both read
            // WrapperTicket.
            WrapperTicket = wrapperTicket;
            // Registers this object with the main property subscriber for the wrapper ticket,
            // using High subscription priority.
            MainPropertySubscriber.SubscribeTo(WrapperTicket, new SubscriptionInfo(SubscriptionPriority.High));
            // The ObjectType value is found by its name at runtime; if no member named Ticket
            // parses, Identifier is not assigned here and keeps whatever the base class left in
            // it.
            if (Enum.TryParse(typeof(ObjectType), "Ticket", out var objectTypeValue))
            {
                Identifier = new ApiObjectIdentifier((ObjectType)objectTypeValue, WrapperTicket.ObjectId);
            }
        }

        /// <summary>
        /// The wrapper storage type is mapped to the API enum by the ToObjectStorageType extension.
        /// </summary>
        public override ObjectStorageType WrapperStorageType => WrapperTicket.StorageType.ToObjectStorageType();
        public override bool WrapperWriteAccess => WrapperTicket.WriteAccess;

        public Protection GetProtection()
        {
            // A plain numeric cast, so wrapper protection values map to Protection members by
            // their underlying number.
            return (Protection) WrapperTicket.GetProtection();
        }

        /// <summary>
        /// Select is deferred, so every enumeration of Commands calls the factory again for each
        /// wrapper command instead of reusing earlier results.
        /// </summary>
        public IEnumerable<IBusinessProcessCommand> Commands => WrapperTicket.Commands.Select(command => Registry.Factory.CreateBusinessProcessCommand(command));

        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options)
        {
            // The result depends only on options; the call goes to the GetProperties overload that
            // reads the wrapper ticket.
            return GetProperties(options);
        }

        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The new property starts from the definition's default value proxy; the measure unit
            // is null when the definition has no default unit.
            var defaultValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // The casts to PropertyDefinition throw InvalidCastException if another
            // IPropertyDefinition implementation is passed; the out result of the assignment is
            // discarded.
            var defaultMeasureUnit = ((PropertyDefinition)propertyDefinition).DefaultMeasureUnit?.WrapperMeasureUnit;
            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(this.WrapperTicket, propertyDefinition.WrapperPropertyDefinition, defaultValueProxy, defaultMeasureUnit, out var _);
        }

        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            // Properties are created one at a time; if one throws, those created before it stay
            // and the rest are skipped.
            foreach (var propertyDefinition in propertyDefinitions)
            {
                CreateOwnProperty(propertyDefinition);
            }
        }

        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // The cast here throws for non-PropertyDefinition arguments, as in CreateOwnProperty;
            // the bool comes straight from PropertyDefinition.DeleteOwnProperty.
            return ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperTicket);
        }

        [GenerationOptionsAttribute(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data)
        {
            // The definition does the work, receiving this API ticket as the owner together with
            // the contract and value data.
            return definition.AssignPropertyValue(this, contract, data);
        }

        public void Evaluate()
        {
            // WrapperPropertyOwner is the same wrapper ticket, so formulas are evaluated on the
            // wrapped object.
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner);
        }

        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData)
        {
            return definition.IsValueValidByUniqueness(this, contract, valueData);
        }

        public IFile CreateFile(string name, byte[] body, Guid? id = null)
        {
            // The given id is used only when HasId accepts it; otherwise a new comb GUID is
            // generated, e.g. a null id always gets a fresh one. Creation runs inside the file
            // logger's LogCreating callback, and the resulting wrapper file is then wrapped by the
            // factory.
            var file = Registry.EventLoggersSource.FileLogger.LogCreating(() => WrapperFilesOwner.AddFile(body, name, id.HasId() ? id.Value : CombGuidHelper.NewGuid()));
            return Registry.Factory.CreateFile(file);
        }

        /// <summary>
        /// With no tile image the factory receives null; the as cast also yields null when the
        /// created object is not an image value.
        /// </summary>
        public IImagePropertyValue TileImage => Registry.Factory.Create(WrapperTicket.TileImage?.Value) as IImagePropertyValue;

        public IContractRealization RealizeContract(IContract contract)
        {
            // The behavior realizes the contract on the wrapper ticket; the as cast returns null
            // if the factory result is not an IContractRealization.
            var contractRealization = Registry.PropertyOwnerBehavior.RealizeContract(WrapperTicket, contract);
            return Registry.Factory.Create(contractRealization) as IContractRealization;
        }

        public bool DerealizeContract(IContract contract)
        {
            return Registry.PropertyOwnerBehavior.DerealizeContract(WrapperTicket, contract);
        }

        public void AddDynamicProperty(IContractPropertySource contractPropertySource)
        {
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperTicket, contractPropertySource);
        }

        public string Name
        {
            get => WrapperTicket.Name;
            // Name, Description, PlannedDateOfCompletion, Number and IsUnread write straight
            // through to the wrapper ticket with no local copy.
            set => WrapperTicket.Name = value;
        }

        [GenerationOptionsAttribute(GenerationOptions.IsRtf)]
        public string Description
        {
            get => WrapperTicket.Description;
            set => WrapperTicket.Description = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public TicketStatus Status => WrapperTicket.Status.ToTicketStatus();

        [MetaMemberType(MemberTypes.Attribute)]
        public TicketPriority Priority
        {
            get => WrapperTicket.Priority.ToTicketPriority();
            // The setter converts back with FromTicketPriority, so a round trip goes through both
            // enum mappings.
            set => WrapperTicket.Priority = value.FromTicketPriority();
        }

        [MetaMemberType(MemberTypes.Role)]
        public IUser Creator => Registry.Factory.Create(WrapperTicket.Creator) as IUser;

        [MetaMemberType(MemberTypes.Role)]
        public IUser CurrentAccountableUser => Registry.Factory.Create(WrapperTicket.CurrentAccountableUser) as IUser;

        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfCreation => WrapperTicket.DateOfCreation;

        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfCompletion => WrapperTicket.DateOfCompletion;

        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfStart => WrapperTicket.DateOfStart;

        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime PlannedDateOfCompletion
        {
            get => WrapperTicket.PlannedDateOfCompletion;
            set => WrapperTicket.PlannedDateOfCompletion = value;
        }

        [MetaMemberType(MemberTypes.Attribute)]
        public string Number
        {
            get => WrapperTicket.Number;
            set => WrapperTicket.Number = value;
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditStructureItemLocation => WrapperTicket.CanEditStructureItemLocation;

        [MetaMemberType(MemberTypes.Attribute)]
        public string StructureItemLocation => WrapperTicket.StructureItemLocation;

        /// <summary>
        /// CanComment and the CanEdit flags are read from the wrapper on every access, so they
        /// reflect its current state.
        /// </summary>
        public bool CanComment => WrapperTicket.CanComment;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditAdditionalProperties => WrapperTicket.CanEditAdditionalProperties;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditName => WrapperTicket.CanEditName;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditDescription => WrapperTicket.CanEditDescription;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditNumber => WrapperTicket.CanEditNumber;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditPlannedDateOfCompletion => WrapperTicket.CanEditPlannedDateOfCompletion;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditObjectLocation => WrapperTicket.CanEditObjectLocation;

        [MetaMemberType(MemberTypes.Attribute)]
        public string ObjectLocation => WrapperTicket.ObjectLocation;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditNature => WrapperTicket.CanEditNature;

        [MetaMemberType(MemberTypes.Attribute)]
        public TicketNature Nature
        {
            get => WrapperTicket.Nature.ToTicketNature();
            set => WrapperTicket.Nature = value.FromTicketNature();
        }

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditPriority => WrapperTicket.CanEditPriority;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditCurrentAccountableUser => WrapperTicket.CanEditCurrentAccountableUser;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanDelete => WrapperTicket.CanDelete;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditAttachments => WrapperTicket.CanEditAttachments;

        /// <summary>
        /// Each collection getter passes its cached field, the wrapper's collection, this ticket as
        /// owner and a member name equal to the property name, then returns the member's
        /// Collection.
        /// </summary>
        public IModelCollection<IBusinessProcessDisplayItem> BusinessProcessDisplayItems => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem, IBusinessProcessDisplayItem> (ref _businessProcessDisplayItemsMember, WrapperTicket.BusinessProcessDisplayItems, this, "BusinessProcessDisplayItems").Collection;

        public IModelCollection<ITicketMessage> Messages => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage> (ref _messagesMember, WrapperTicket.Messages, this, "Messages").Collection;

        public IModelCollection<ITicketMessage> Comments => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage> (ref _commentsMember, WrapperTicket.Comments, this, "Comments").Collection;

        public IModelCollection<ITicketMessage> SystemEvents => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage> (ref _systemEventsMember, WrapperTicket.SystemEvents, this, "SystemEvents").Collection;

        public IModelCollection<IFile> Files => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFile, IFile> (ref _filesMember, WrapperTicket.Files, this, "Files").Collection;

        public Guid Id => WrapperTicket.Id;

        public IModelCollection<IContract> AllContracts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract> (ref _allContractsMember, WrapperTicket.AllContracts, this, "AllContracts").Collection;

        public IModelCollection<IConcept> InheritedConcepts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept> (ref _inheritedConceptsMember, WrapperTicket.InheritedConcepts, this, "InheritedConcepts").Collection;

        public IModelCollection<IConcept> AutoAppointedConcepts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept> (ref _autoAppointedConceptsMember, WrapperTicket.AutoAppointedConcepts, this, "AutoAppointedConcepts").Collection;

        /// <summary>
        /// Unlike the other collections, Properties goes through the registry and passes the
        /// wrapper collection as a lambda, so WrapperTicket.Properties is read only when the member
        /// asks for it.
        /// </summary>
        public IModelCollection<IProperty> Properties => Registry.EnsureCollectionWrappingMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty> (ref _propertiesMember, () => WrapperTicket.Properties, this, "Properties").Collection;

        public IModelCollection<IPropertyOwnerScope> Scopes => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope> (ref _scopesMember, WrapperTicket.Scopes, this, "Scopes").Collection;

        public IModelCollection<IContract> RealizedContracts => Registry.Factory.EnsureCollectionMember<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract> (ref _realizedContractsMember, WrapperTicket.RealizedContracts, this, "RealizedContracts").Collection;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanAddApprovementStage => WrapperTicket.CanAddApprovementStage;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanRevoke => WrapperTicket.CanRevoke;

        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUnread
        {
            get => WrapperTicket.IsUnread;
            set => WrapperTicket.IsUnread = value;
        }

        /// <summary>
        /// Set only in the constructor; the interface-typed properties below all return this same
        /// object.
        /// </summary>
        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicket WrapperTicket { get; }

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperTicket;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperTicket;

        public Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperTicket;

        public Welletec.Polynom.Wrapper.Tickets.Extensions.Model.ITicketMessagesOwner WrapperTicketMessagesOwner => WrapperTicket;

        /// <summary>
        /// The explicit casts here and in WrapperFilesOwner and WrapperPropertyValueOwner throw
        /// InvalidCastException if the wrapper ticket lacks that interface; the other views convert
        /// implicitly.
        /// </summary>
        public Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => (Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable)WrapperTicket;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFilesOwner WrapperFilesOwner => (Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents.IFilesOwner)WrapperTicket;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperTicket;

        public Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => (Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner)WrapperTicket;

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetCurrentAccountableUser(IUser value, string comment)
        {
            // A null user is forwarded as null because of the null-conditional access.
            WrapperTicket.SetCurrentAccountableUser(value?.WrapperUser, comment);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetObjectLocation(string newObjectLocation, string comment)
        {
            WrapperTicket.SetObjectLocation(newObjectLocation, comment);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void ReportToAdministrator(string reportMessage)
        {
            WrapperTicket.ReportToAdministrator(reportMessage);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetStructureItemLocation(string newStructureItemLocation, string comment, bool isNeededToResetExecutors, bool isNeededToResetApprovers)
        {
            // The two flags are forwarded unchanged; the wrapper decides what resetting executors
            // and approvers means.
            WrapperTicket.SetStructureItemLocation(newStructureItemLocation, comment, isNeededToResetExecutors, isNeededToResetApprovers);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddApprovementStage()
        {
            WrapperTicket.AddApprovementStage();
        }

        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // A new ModelCollection is built on each call and not cached, unlike Properties; the
            // hard cast throws if the factory returns something other than an IProperty.
            var list = WrapperTicket.GetProperties(options.FromPropertyCollectionOptions());
            var collection = new ModelCollection<IProperty>(SubscriptionsManager);
            collection.Assign(list.Select(item => (IProperty)Registry.Factory.Create(item)));
            return collection;
        }

        public bool CanRealizeContract(IContract contract)
        {
            // A null contract reaches the wrapper as null, here and in the other contract queries
            // below.
            return WrapperTicket.CanRealizeContract(contract?.WrapperContract);
        }

        public bool CanDerealizeContract(IContract contract)
        {
            return WrapperTicket.CanDerealizeContract(contract?.WrapperContract);
        }

        public bool Realizes(IContract contract)
        {
            return WrapperTicket.Realizes(contract?.WrapperContract);
        }

        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            // The wrapper value is looked up by definition code, then wrapped; the as cast yields
            // null when the result is not an IPropertyValue.
            var value = WrapperTicket.GetPropertyValue(propDefCode);
            return Registry.Factory.Create(value) as IPropertyValue;
        }

        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // contract and ignoreEvents are forwarded as given; a null contract becomes a null
            // wrapper contract.
            var value = WrapperTicket.GetProperty(propDefCode, contract?.WrapperContract, ignoreEvents);
            return Registry.Factory.Create(value) as IProperty;
        }

        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier is forwarded as null to the wrapper lookup.
            var value = WrapperTicket.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);
            return Registry.Factory.Create(value) as IProperty;
        }

        public IContractRealization GetContractRealization(IContract contract)
        {
            // The wrapper realization for the contract is wrapped by the factory and as-cast to
            // IContractRealization.
            var value = WrapperTicket.GetContractRealization(contract?.WrapperContract);
            return Registry.Factory.Create(value) as IContractRealization;
        }

        public Welletec.Polynom.Wrapper.FullMdm.Interfaces.ITicketMessage CreateComment(string body)
        {
            // The wrapper creates the comment from the body text; the result is wrapped and
            // as-cast to ITicketMessage.
            var value = WrapperTicket.CreateComment(body);
            return Registry.Factory.Create(value) as ITicketMessage;
        }

        [MetaMemberType(MemberTypes.Role)]
        public ITicket OwnerTicket => Registry.Factory.Create(WrapperTicket.OwnerTicket) as ITicket;

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void Revoke(string comment)
        {
            // The comment is passed to the wrapper together with the revoke request.
            WrapperTicket.Revoke(comment);
        }

        public bool IsSubscribedByCurrentUser
        {
            get => WrapperTicket.IsSubscribedByCurrentUser;
            // Reads and writes the subscription flag for the current user on the wrapper.
            set => WrapperTicket.IsSubscribedByCurrentUser = value;
        }

        public void AddSubscriber(IUser user)
        {
            // user is dereferenced directly, so a null user throws NullReferenceException here and
            // in the other per-user methods below.
            WrapperTicket.AddSubscriber(user.WrapperUser);
        }

        public void RemoveSubscriber(IUser user)
        {
            WrapperTicket.RemoveSubscriber(user.WrapperUser);
        }

        public bool IsSubscribedByUser(IUser user)
        {
            return WrapperTicket.IsSubscribedByUser(user.WrapperUser);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetIsUnreadFor(IUser user, bool value)
        {
            // Sets the unread flag for the given user on the wrapper, separately from the IsUnread
            // property.
            WrapperTicket.SetIsUnreadFor(user.WrapperUser, value);
        }

        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool IsUnreadFor(IUser user)
        {
            // Returns the wrapper's unread state for the given user.
            return WrapperTicket.IsUnreadFor(user.WrapperUser);
        }

        public void Delete()
        {
            // Deletion is done by the wrapper ticket itself; nothing here releases the cached
            // collection members or the subscription.
            WrapperTicket.Delete();
        }

        public override bool WrapperIsAlive()
        {
            // Returns false both when the wrapper ticket is null and when it reports itself not
            // alive.
            return WrapperTicket?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            // The base class marks its own derived state first, then the wrapper ticket is marked;
            // a null wrapper is skipped.
            base.WrapperSignAllDerived();
            WrapperTicket?.SignAllDerived();
        }
    }
}
