/*
 * Adapts a lower-level ticket object, held in WrapperTicket, to the API's ticket, naming,
 * description, messaging, file, property-owner and deletion interfaces. Most members forward reads
 * and writes straight to that object, converting enums through extension methods and turning
 * returned objects into API types through Registry.Factory. Collection properties build their
 * wrapping member on first access and keep it in a field, so later reads reuse it. Property-owner
 * operations go either to Registry.PropertyOwnerBehavior or to the property definition itself. The
 * constructor has to set WrapperTicket before anything else, because subscription and identifier
 * setup both read it.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using System.Collections.Generic;
using System.Linq;
using PEM = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Every Wrapper* view property near the end of the class returns the same WrapperTicket
    /// instance, so all forwarded calls, whatever interface they come through, act on one
    /// underlying ticket.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class Ticket : ApiObject, ITicket, IAbleToHaveChangeableName, IAbleToHaveName, IAbleToHaveDescription,
        ITicketMessagesOwner, IDeleteableApiObject, IFilesOwner, IPropertyOwner, IPropertyValueOwner,
        Interfaces.IAbleToHaveId, IToastPublisher
    {
		/// <summary>
		/// Like the other ICollectionWrappingMember fields below, this starts as null and is filled
		/// by the ??= in its collection property on first read. Every later read then returns the
		/// same member and the same Collection object.
		/// </summary>
		ICollectionWrappingMember<IContract> _allContractsMember;

		/// <summary>
		/// Backs AutoAppointedConcepts and is built from
		/// WrapperPropertyOwner.AutoAppointedConcepts, separately from the inherited concepts
		/// field.
		/// </summary>
		ICollectionWrappingMember<IConcept> _autoAppointedConceptsMember;

		/// <summary>
		/// Backs BusinessProcessDisplayItems and is built from
		/// WrapperTicket.BusinessProcessDisplayItems on first access.
		/// </summary>
		ICollectionWrappingMember<IBusinessProcessDisplayItem> _businessProcessDisplayItemsMember;

		/// <summary>
		/// Backs Comments and wraps WrapperTicket.Comments, which is a different source collection
		/// from the one behind _messagesMember, even though both hold ITicketMessage.
		/// </summary>
		ICollectionWrappingMember<ITicketMessage> _commentsMember;

		/// <summary>
		/// Backs Files and wraps WrapperFilesOwner.Files; CreateFile adds to that same wrapped
		/// owner.
		/// </summary>
		ICollectionWrappingMember<IFile> _filesMember;

		/// <summary>
		/// Backs InheritedConcepts and is built from WrapperPropertyOwner.InheritedConcepts.
		/// </summary>
		ICollectionWrappingMember<IConcept> _inheritedConceptsMember;

		/// <summary>
		/// Backs Messages and is built from WrapperTicketMessagesOwner.Messages, not from
		/// WrapperTicket.Comments or WrapperTicket.SystemEvents.
		/// </summary>
		ICollectionWrappingMember<ITicketMessage> _messagesMember;

		/// <summary>
		/// Backs RealizedContracts; RealizeContract and DerealizeContract change the underlying
		/// owner, not this cached member.
		/// </summary>
		ICollectionWrappingMember<IContract> _realizedContractsMember;

		/// <summary>
		/// Backs Scopes, which maps wrapper IOwnerScope items to IPropertyOwnerScope.
		/// </summary>
		ICollectionWrappingMember<IPropertyOwnerScope> _scopesMember;

		/// <summary>
		/// Backs SystemEvents and wraps WrapperTicket.SystemEvents, the third ITicketMessage source
		/// alongside Messages and Comments.
		/// </summary>
		ICollectionWrappingMember<ITicketMessage> _systemEventsMember;

        /// <summary>
        /// Takes the wrapped ticket plus the registry, subscriptions manager and id mapper, and
        /// passes the last three to ApiObject. The wrapped ticket itself is stored here, not in the
        /// base class.
        /// </summary>
        public Ticket(
			Wrapper.Tickets.Extensions.Model.ITicket wrapperTicket,
			IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper) :
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // This assignment has to come first, because the subscription call and the identifier
            // built below both read WrapperTicket.
            WrapperTicket = wrapperTicket;
            // Registers the wrapped ticket with the base class's MainPropertySubscriber at
            // Immediately priority.
            MainPropertySubscriber.SubscribeTo(WrapperTicket, new SubscriptionInfo(SubscriptionPriority.Immediately));

            // Parses the literal "Ticket" into ObjectType. If no enum member has that name,
            // TryParse returns false and Identifier is left unset, with no exception thrown.
            if (Enum.TryParse("Ticket", out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperTicket.ObjectId);
        }

        /// <summary>
        /// Reads the wrapped ticket's storage type and converts it to the API ObjectStorageType
        /// through an extension method.
        /// </summary>
        public override ObjectStorageType WrapperStorageType =>
            WrapperTicket.StorageType.ToObjectStorageType();

        /// <summary>
        /// Write access comes straight from the wrapped ticket, with no check added at this level.
        /// </summary>
        public override bool WrapperWriteAccess =>
            WrapperTicket.WriteAccess;

        /// <summary>
        /// A plain numeric cast from the wrapped protection value to Protection. It works because
        /// the two enums share underlying values; a value with no matching member still casts
        /// without error.
        /// </summary>
        public Protection GetProtection() => (Protection)(WrapperTicket.GetProtection());

        /// <summary>
        /// Commands to Business Processes
        /// </summary>
        public IEnumerable<IBusinessProcessCommand> Commands =>
            WrapperTicket.Commands.Select(c => (IBusinessProcessCommand)Registry.Factory.CreateBusinessProcessCommand(c));

        /// <summary>
        /// contextGroup is not used, so this gives the same result as calling
        /// GetProperties(options) below.
        /// </summary>
        public IModelCollection<IProperty> GetProperties(IBaseGroup contextGroup, PropertyCollectionOptions options) =>
           GetProperties(options);

        /// <summary>
        /// Creates a property on this ticket that starts from the definition's default value.
        /// propertyDefinition must be non-null and the concrete PropertyDefinition class, because
        /// the casts below throw InvalidCastException for any other IPropertyDefinition.
        /// </summary>
        public void CreateOwnProperty(IPropertyDefinition propertyDefinition)
        {
            // Builds the default value proxy from the wrapped definition; this is the value that
            // gets stored.
            var propertyValueProxy = propertyDefinition.WrapperPropertyDefinition.CreateDefaultPropertyValueProxy();
            // The definition's default measure unit, if any, is unwrapped here. When the
            // definition has no default unit, the ?. chain yields null.
            var defaultMeasureUnit = ((PropertyDefinition)propertyDefinition)?.DefaultMeasureUnit?.WrapperMeasureUnit;

            ((PropertyDefinition)propertyDefinition).AssignPropertyValue(WrapperTicket,
                propertyDefinition.WrapperPropertyDefinition, propertyValueProxy, defaultMeasureUnit, out var measureUnit);
        }

        /// <summary>
        /// Calls CreateOwnProperty for each definition in order. An empty sequence does nothing,
        /// and if one call throws, the properties already created stay in place.
        /// </summary>
        public void CreateOwnProperties(IEnumerable<IPropertyDefinition> propertyDefinitions)
        {
            foreach (var propertyDefinition in propertyDefinitions)
                CreateOwnProperty(propertyDefinition);
        }

        /// <summary>
        /// Hands deletion to the concrete PropertyDefinition, which acts on WrapperTicket. The
        /// returned bool comes from that call.
        /// </summary>
        public bool DeleteOwnProperty(IPropertyDefinition propertyDefinition) =>
            ((PropertyDefinition)propertyDefinition).DeleteOwnProperty(WrapperTicket);

        /// <summary>
        /// Passes this API object, not WrapperTicket, so the definition's own AssignPropertyValue
        /// handles the contract and the value data.
        /// </summary>
        [GenerationOptions(GenerationOptions.UseServerRealization)]
        public IPropertyValue AssignPropertyValue(IPropertyDefinition definition, IContract contract, IPropertyValueData data) =>
            definition.AssignPropertyValue(this, contract, data);

        /// <summary>
        /// Formula evaluation is done by the registry's shared property-owner behavior on the
        /// wrapped owner, with the second argument left at its default.
        /// </summary>
        public void Evaluate() =>
            Registry.PropertyOwnerBehavior.EvaluateFormulas(WrapperPropertyOwner, default);

        /// <summary>
        /// Uniqueness is checked by the definition against this ticket and the given contract, so
        /// the answer depends on the definition's rules, not on this class.
        /// </summary>
        public bool IsValueValidByUniqueness(IPropertyDefinition definition, IContract contract, IPropertyValueData valueData) =>
            definition.IsValueValidByUniqueness(this, contract, valueData);

        /// <summary>
        /// When id carries no usable value (as judged by the HasId extension), a new GUID from
        /// CombGuidHelper is used. For example, CreateFile("a.txt", bytes) with no id always gets a
        /// freshly generated GUID.
        /// </summary>
        public IFile CreateFile(string name, byte[] body, Guid?id = default)
        {
            // The AddFile call runs inside a lambda so that FileLogger.LogCreating can wrap the
            // creation; the file comes back through the logger's return value.
            var wrapperFile = Registry.EventLoggersSource.FileLogger.LogCreating(
                () => WrapperFilesOwner.AddFile(body, name, id.HasId() ? id.Value : CombGuidHelper.NewGuid()), default);

            // Turns the wrapped file into the API IFile through the factory.
            return Registry.Factory.CreateFile(wrapperFile);
        }

        public IImagePropertyValue TileImage
        {
            get
            {
                // The wrapped tile image may be null; the ?. below then hands null to the factory
                // instead of throwing here.
                var wrapper = WrapperTicket.TileImage;

                // Uses as, so any factory result that is not an IImagePropertyValue is returned as
                // null rather than causing an exception.
                return (Registry.Factory.Create(wrapper?.Value)) as IImagePropertyValue;
            }
        }

        public IContractRealization RealizeContract(IContract contract)
        {
            // Contract realization is done by the registry's property-owner behavior, which
            // receives the API contract together with the wrapped ticket.
            var wrapper = Registry.PropertyOwnerBehavior.RealizeContract(WrapperTicket, contract);

            // Wraps the realization result; it becomes null if the factory does not produce an
            // IContractRealization.
            return (Registry.Factory.Create(wrapper)) as IContractRealization;
        }

        /// <summary>
        /// The returned bool comes from the registry behavior, which removes the contract
        /// realization on the wrapped ticket.
        /// </summary>
        public bool DerealizeContract(IContract contract) =>
            Registry.PropertyOwnerBehavior.DerealizeContract(WrapperTicket, contract);

        /// <summary>
        /// Adds a dynamic property through the same registry behavior used for realizing contracts.
        /// </summary>
        public void AddDynamicProperty(IContractPropertySource contractPropertySource) =>
            Registry.PropertyOwnerBehavior.AddDynamicProperty(WrapperTicket, contractPropertySource);

        #region IAbleToHaveChangeableName

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            // Reads the name straight from the wrapped ticket; nothing is cached here.
            get => WrapperTicket.Name;
            // Writes go straight to the wrapped ticket. This setter does not consult CanEditName.
            set => WrapperTicket.Name = value;
        }

        #endregion

        #region IAbleToHaveDescription

        /// <summary>
        /// Description
        /// </summary>
        [GenerationOptions(GenerationOptions.IsRtf)]
        public string Description
        {
            // The text is passed through unchanged; the IsRtf generation option marks it as RTF
            // content.
            get => WrapperTicket.Description;
            set => WrapperTicket.Description = value;
        }

        #endregion

        #region ITicket

        /// <summary>
        /// Status
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public TicketStatus Status => WrapperTicket.Status.ToTicketStatus();

        /// <summary>
        /// Priority
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public TicketPriority Priority
        {
            // The wrapped priority is converted to TicketPriority by an extension method on every
            // read.
            get => WrapperTicket.Priority.ToTicketPriority();
            // Converted back with FromTicketPriority before it is stored; this setter does not
            // check CanEditPriority.
            set => WrapperTicket.Priority = value.FromTicketPriority();
        }

        /// <summary>
        /// Creator
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IUser Creator => Registry.Factory.Create(WrapperTicket.Creator) as IUser;

        /// <summary>
        /// Current Accountable User
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public IUser CurrentAccountableUser => Registry.Factory.Create(WrapperTicket.CurrentAccountableUser) as IUser;

        /// <summary>
        /// Date of creation
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfCreation => WrapperTicket.DateOfCreation;

        /// <summary>
        /// Date of completion
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfCompletion => WrapperTicket.DateOfCompletion;

        /// <summary>
        /// Start date
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime DateOfStart => WrapperTicket.DateOfStart;

        /// <summary>
        /// Planned date of completion
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public DateTime PlannedDateOfCompletion
        {
            // Both get and set forward directly to the wrapped ticket;
            // CanEditPlannedDateOfCompletion is not consulted here.
            get => WrapperTicket.PlannedDateOfCompletion;
            set => WrapperTicket.PlannedDateOfCompletion = value;
        }

        /// <summary>
        /// Number
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string Number
        {
            // Number is a string and is forwarded unchanged in both directions.
            get => WrapperTicket.Number;
            set => WrapperTicket.Number = value;
        }

        /// <summary>
        /// CanEditStructureItemLocation
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditStructureItemLocation => WrapperTicket.CanEditStructureItemLocation;

        /// <summary>
        /// Structure item location
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string StructureItemLocation => WrapperTicket.StructureItemLocation;

        #endregion

        #region ITicketMessagesOwner

        /// <summary>
        /// CanComment
        /// </summary>
        public bool CanComment => WrapperTicketMessagesOwner.CanComment;

        /// <summary>
        /// CanEditAdditionalProperties
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditAdditionalProperties => WrapperTicket.CanEditAdditionalProperties;

        /// <summary>
        /// CanEditName
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditName => WrapperTicket.CanEditName;

        /// <summary>
        /// CanEditDescription
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditDescription => WrapperTicket.CanEditDescription;

        /// <summary>
        /// CanEditNumber
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditNumber => WrapperTicket.CanEditNumber;

        /// <summary>
        /// CanEditPlannedDateOfCompletion
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditPlannedDateOfCompletion => WrapperTicket.CanEditPlannedDateOfCompletion;

        /// <summary>
        /// CanEditObjectLocation
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditObjectLocation => WrapperTicket.CanEditObjectLocation;

        /// <summary>
        /// Object location
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public string ObjectLocation => WrapperTicket.ObjectLocation;

        /// <summary>
        /// CanEditNature
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditNature => WrapperTicket.CanEditNature;

        /// <summary>
        /// Nature
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        public TicketNature Nature
        {
            // The wrapped nature is converted through ToTicketNature on every read.
            get => WrapperTicket.Nature.ToTicketNature();
            // Converted back through FromTicketNature before it is stored; CanEditNature is not
            // checked here.
            set => WrapperTicket.Nature = value.FromTicketNature();
        }

        /// <summary>
        /// CanEditPriority
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditPriority => WrapperTicket.CanEditPriority;

        /// <summary>
        /// CanEditCurrentAccountableUser
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditCurrentAccountableUser => WrapperTicket.CanEditCurrentAccountableUser;

        /// <summary>
        /// CanDelete
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanDelete => WrapperTicket.CanDelete;

        /// <summary>
        /// CanEditAttachments
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanEditAttachments => WrapperTicket.CanEditAttachments;

        /// <summary>
        /// Business process display items
        /// </summary>
        public IModelCollection<IBusinessProcessDisplayItem> BusinessProcessDisplayItems =>
            (_businessProcessDisplayItemsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Tickets.Extensions.Model.BusinessProcesses.IBusinessProcessDisplayItem, IBusinessProcessDisplayItem>(
            WrapperTicket.BusinessProcessDisplayItems, this, nameof(BusinessProcessDisplayItems))).Collection;

        /// <summary>
        /// All messages
        /// </summary>
        public IModelCollection<ITicketMessage> Messages =>
            (_messagesMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage>(
            WrapperTicketMessagesOwner.Messages, this, nameof(Messages))).Collection;

        /// <summary>
        /// Comments (excluding system events)
        /// </summary>
        public IModelCollection<ITicketMessage> Comments =>
            (_commentsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage>(
            WrapperTicket.Comments, this, nameof(Comments))).Collection;

        /// <summary>
        /// System events (notifications not from users)
        /// </summary>
        public IModelCollection<ITicketMessage> SystemEvents =>
            (_systemEventsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Tickets.Extensions.Model.ITicketMessage, ITicketMessage>(
            WrapperTicket.SystemEvents, this, nameof(SystemEvents))).Collection;

        /// <summary>
        /// Files
        /// </summary>
        public IModelCollection<IFile> Files =>
            (_filesMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Documents.IFile, IFile>(
            WrapperFilesOwner.Files, this, nameof(Files))).Collection;

        /// <summary>
        /// Object Id
        /// </summary>
        public Guid Id => WrapperTicket.Id;

        #endregion

        #region IPropertyValueOwner

        /// <summary>
        /// Collection of contracts related to the object
        /// </summary>
        public IModelCollection<IContract> AllContracts =>
            (_allContractsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
            WrapperPropertyOwner.AllContracts, this, nameof(AllContracts))).Collection;

        #endregion

        #region IPropertyOwner

        /// <summary>
        /// Inherited concepts
        /// </summary>
        public IModelCollection<IConcept> InheritedConcepts =>
            (_inheritedConceptsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
            WrapperPropertyOwner.InheritedConcepts, this, nameof(InheritedConcepts))).Collection;

        /// <summary>
        /// Concepts assigned automatically due to realized contracts or explicity
        /// </summary>
        public IModelCollection<IConcept> AutoAppointedConcepts =>
            (_autoAppointedConceptsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Concepts.IConcept, IConcept>(
            WrapperPropertyOwner.AutoAppointedConcepts, this, nameof(AutoAppointedConcepts))).Collection;

        /// <summary>
        /// All properties
        /// </summary>
        public IModelCollection<IProperty> Properties =>
            Registry.CreateCollectionWrappingMember<
            Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty, IProperty>(
            WrapperPropertyOwner.Properties, this, nameof(Properties)).Collection;

        /// <summary>
        /// Scopes of all structured properties
        /// </summary>
        public IModelCollection<IPropertyOwnerScope> Scopes =>
            (_scopesMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope, IPropertyOwnerScope>(
            WrapperPropertyOwner.Scopes, this, nameof(Scopes))).Collection;

        /// <summary>
        /// Collection of contracts which property owner fully or partially implements
        /// </summary>
        public IModelCollection<IContract> RealizedContracts =>
            (_realizedContractsMember ??= Registry.Factory.CreateCollectionMember<
            Wrapper.Properties.Extensions.Model.Contracts.IContract, IContract>(
            WrapperPropertyOwner.RealizedContracts, this, nameof(RealizedContracts))).Collection;

        #endregion

        #region IAddableApprovementStage

        /// <summary>
        /// CanAddApprovementStage
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanAddApprovementStage => WrapperTicket.CanAddApprovementStage;

        #endregion

        #region IReportableToAdministrator

        /// <summary>
        /// Can revoke
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool CanRevoke => WrapperTicket.CanRevoke;

        #endregion

        #region IConcentratable

        /// <summary>
        /// IsUnread
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        public bool IsUnread
        {
            // Reads the unread flag for the current context; IsUnreadFor below takes an explicit
            // user instead.
            get => WrapperTicket.IsUnread;
            // Writes the flag on the wrapped ticket; SetIsUnreadFor is the per-user counterpart.
            set => WrapperTicket.IsUnread = value;
        }

        #endregion

        #region Wrapper

        /// <summary>
        /// Get-only and set once in the constructor, so every Wrapper* view below always refers to
        /// this same instance.
        /// </summary>
        public Wrapper.Tickets.Extensions.Model.ITicket WrapperTicket { get; }

        /// <summary>
        /// Exposes the wrapped ticket under the wrapper naming interface, which means the wrapped
        /// ticket type has to implement it.
        /// </summary>
        public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName WrapperAbleToHaveChangeableName => WrapperTicket;

        public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperTicket;

        public Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription WrapperAbleToHaveDescription => WrapperTicket;

        /// <summary>
        /// The messaging members (CanComment, Messages, CreateComment, OwnerTicket) go through this
        /// view.
        /// </summary>
        public Wrapper.Tickets.Extensions.Model.ITicketMessagesOwner WrapperTicketMessagesOwner => WrapperTicket;

        /// <summary>
        /// Delete uses this view, so deletion is done entirely by the wrapped ticket.
        /// </summary>
        public Wrapper.Common.Extensions.Model.IDeleteable WrapperDeleteableApiObject => WrapperTicket;

        /// <summary>
        /// Files and CreateFile use this view of the wrapped ticket.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Documents.IFilesOwner WrapperFilesOwner => WrapperTicket;

        /// <summary>
        /// Most property-owner queries use this view: contracts, concepts, scopes and property
        /// lookups.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyOwner WrapperPropertyOwner => WrapperTicket;

        /// <summary>
        /// Another view of the same wrapped ticket, typed as a property-value owner.
        /// </summary>
        public Wrapper.Properties.Extensions.Model.Ownership.IPropertyValueOwner WrapperPropertyValueOwner => WrapperTicket;

        #endregion

        /// <summary>
        /// Allows to set current accountable user
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetCurrentAccountableUser(IUser value, string comment) =>
            WrapperTicket.SetCurrentAccountableUser(value?.WrapperUser, comment);

        /// <summary>
        /// Allows to set object location
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetObjectLocation(string newObjectLocation, string comment) =>
            WrapperTicket.SetObjectLocation(newObjectLocation, comment);

        /// <summary>
        /// Start reporting procedure
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void ReportToAdministrator(string reportMessage) =>
            WrapperTicket.ReportToAdministrator(reportMessage);

        /// <summary>
        /// Allows to set stuctureItemLocation
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetStructureItemLocation(string newStructureItemLocation, string comment, bool isNeededToResetExecutors, bool isNeededToResetApprovers) =>
            WrapperTicket.SetStructureItemLocation(newStructureItemLocation, comment, isNeededToResetExecutors, isNeededToResetApprovers);

        /// <summary>
        /// Add approvement stage
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void AddApprovementStage() =>
            WrapperTicket.AddApprovementStage();

        /// <summary>
        /// Get properties using specific options
        /// </summary>
        public IModelCollection<IProperty> GetProperties(PropertyCollectionOptions options = PropertyCollectionOptions.Default)
        {
            // Converts the API options to the wrapper's option type and asks the wrapped owner for
            // the matching properties.
            var wrapperProperties = WrapperPropertyOwner.GetProperties(options.FromPropertyCollectionOptions());
            // A new collection is built on every call and is not cached, unlike the collection
            // properties backed by fields.
            var result = new ModelCollection<IProperty>(SubscriptionsManager);
            // Every item is converted through the factory and cast with a direct cast, so a
            // factory result that is not an IProperty throws InvalidCastException instead of
            // becoming null.
            result.Assign(wrapperProperties.Select(
                (Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty item) => (IProperty)Registry.Factory.Create(item)));

            return result;
        }

        /// <summary>
        /// Checks, that specific contract can be realized for this property owner
        /// </summary>
        public bool CanRealizeContract(IContract contract) =>
            WrapperPropertyOwner.CanRealizeContract(contract?.WrapperContract);

        /// <summary>
        /// Checks, that specific contract can be derealized for this property owner
        /// </summary>
        public bool CanDerealizeContract(IContract contract) =>
            WrapperPropertyOwner.CanDerealizeContract(contract?.WrapperContract);

        /// <summary>
        /// Check whether the contract is realized by the property owner
        /// </summary>
        public bool Realizes(IContract contract) =>
            WrapperPropertyOwner.Realizes(contract?.WrapperContract);

        /// <summary>
        /// Get the property which unique code is <paramref name="propDefCode"/>
        /// </summary>
        public IPropertyValue GetPropertyValue(string propDefCode)
        {
            // Looks the value up by the property definition code; what happens for an unknown code
            // is decided by the wrapped owner.
            var instance = WrapperPropertyOwner.GetPropertyValue(propDefCode);

            // Uses as, so a missing or non-matching value comes back as null.
            return Registry.Factory.Create(instance) as IPropertyValue;
        }

        /// <summary>
        /// Get the value of a property by property definition
        /// </summary>
        public IProperty GetProperty(string propDefCode, IContract contract = null, bool ignoreEvents = false)
        {
            // A null contract is passed on as a null wrapper contract. ignoreEvents is forwarded
            // unchanged.
            var instance = WrapperPropertyOwner.GetProperty(propDefCode,
                contract?.WrapperContract, ignoreEvents);

            // The factory result is cast with as, so it is null if it is not an IProperty.
            return Registry.Factory.Create(instance) as IProperty;
        }

        /// <summary>
        /// Get the property by <paramref name="propertyQualifier"/>
        /// </summary>
        public IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents = false)
        {
            // A null qualifier becomes a null wrapper qualifier, and the wrapped owner decides
            // what that lookup returns.
            var instance = WrapperPropertyOwner.GetProperty(propertyQualifier?.WrapperPropertyQualifier, ignoreEvents);

            // The factory result is converted with as, giving null if it is not an IProperty.
            return Registry.Factory.Create(instance) as IProperty;
        }

        /// <summary>
        /// Get contract realization by contract
        /// </summary>
        public IContractRealization GetContractRealization(IContract contract)
        {
            // Looks up the existing realization for the contract; nothing is created here, unlike
            // RealizeContract.
            var instance = WrapperPropertyOwner.GetContractRealization(contract?.WrapperContract);

            // Returns null when the factory does not produce an IContractRealization.
            return Registry.Factory.Create(instance) as IContractRealization;
        }

        /// <summary>
        /// Create a comment
        /// </summary>
        public ITicketMessage CreateComment(string body)
        {
            // The comment is created through the messages-owner view of the wrapped ticket, not
            // through WrapperTicket.Comments directly.
            var instance = WrapperTicketMessagesOwner.CreateComment(body);

            // Wraps the new message; the result is null if the factory does not give an
            // ITicketMessage.
            return Registry.Factory.Create(instance) as ITicketMessage;
        }

        /// <summary>
        /// Owner ticket
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        public ITicket OwnerTicket =>
            Registry.Factory.Create(WrapperTicketMessagesOwner.OwnerTicket) as ITicket;

        /// <summary>
        /// Revoke
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void Revoke(string comment) =>
            WrapperTicket.Revoke(comment);

        /// <summary>
        /// Whether object is subscribed by the current user
        /// </summary>
        public bool IsSubscribedByCurrentUser
        {
            // Reads the subscription state for the current user; IsSubscribedByUser takes an
            // explicit user instead.
            get => WrapperTicket.IsSubscribedByCurrentUser;
            // Setting it changes the current user's subscription on the wrapped ticket.
            set => WrapperTicket.IsSubscribedByCurrentUser = value;
        }

        /// <summary>
        /// Add subscriber
        /// </summary>
        public void AddSubscriber(IUser user) =>
            WrapperTicket.AddSubscriber(user.WrapperUser);

        /// <summary>
        /// Remove subscriber
        /// </summary>
        public void RemoveSubscriber(IUser user) =>
            WrapperTicket.RemoveSubscriber(user.WrapperUser);

        /// <summary>
        /// Gets whether is subscribed by the specified user
        /// </summary>
        public bool IsSubscribedByUser(IUser user) =>
            WrapperTicket.IsSubscribedByUser(user.WrapperUser);

        /// <summary>
        /// Sets flag "is unread" for specified user
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public void SetIsUnreadFor(IUser user, bool value) =>
            WrapperTicket.SetIsUnreadFor(user.WrapperUser, value);

        /// <summary>
        /// Gets flag "is unread" for specified user
        /// </summary>
        [MetaOperationOptions(OperationOptions.Unsafe)]
        public bool IsUnreadFor(IUser user) =>
            WrapperTicket.IsUnreadFor(user.WrapperUser);

        #region IDeleteableApiObject

        /// <summary>
        /// Deletion goes through the IDeleteable view of the wrapped ticket; this object's cached
        /// collection members are not cleared.
        /// </summary>
        public void Delete() => WrapperDeleteableApiObject.Delete();

        #endregion

        #region Ticket

        /// <summary>
        /// Returns false when WrapperTicket is null or its IsAlive is not true; the == true
        /// comparison also turns a null from the ?. into false.
        /// </summary>
        public override bool WrapperIsAlive() => WrapperTicket?.IsAlive == true;

        /// <summary>
        /// Passes the derived-data signing to both layers: the base object first, then the wrapped
        /// ticket.
        /// </summary>
        public override void WrapperSignAllDerived()
        {
            // The base class handles its own derived state before the wrapped ticket is signed.
            base.WrapperSignAllDerived();
            // The ?. skips this step when there is no wrapped ticket, so the base call above still
            // runs in that case.
            WrapperTicket?.SignAllDerived();
        }

        #endregion
    }
}
