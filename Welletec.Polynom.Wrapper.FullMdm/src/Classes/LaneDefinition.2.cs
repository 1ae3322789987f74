/*
 * Exposes a lane definition from the tickets business-process model as a FullMdm API object. Each
 * value is read through to the wrapped lane on every access. The constructor stores the wrapped
 * lane, registers it with the inherited MainPropertySubscriber and derives the Identifier. The
 * properties then convert enum values with EnumConverter, obtain related API objects from
 * Registry.Factory, and pass the four nature checks to Registry.TicketsModelRegistry. The only
 * state kept besides the wrapped lane is the wrapping member for the item definitions, which is
 * built on first read and reused afterwards.
 */
using drawing = System.Drawing;

using System;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Common;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Exceptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Binary;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Audit;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Configurations;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ConfigurationUnits;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Derivatives;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurement;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Notes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOLinks;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOLifeCycle;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOCommandProcessing;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOPropertyOwner;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOChangeTracking;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.VirtualTreeView.NavigationQuery;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Vault.Vaulting;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.CustomStructures;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSnapshots;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Mapping;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ApplicationWorkspace;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Spps;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOMigration;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Multiposts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Post;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Measurements.Units;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Folders.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.UiViewConfigurator;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.ModelQueries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Formats;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups.Common;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Groups;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Synchronization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ActiveProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Queries;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Scheduler;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.Executor;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Processes.ObjectProcesses;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.ObjectStates;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.LifeCycles.Processes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Roles;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Channels;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// The class overrides none of WrapperIsAlive, WrapperSignAllDerived, WrapperStorageType or
    /// WrapperWriteAccess, so a lane uses whatever ApiObject provides for them.
    /// BusinessProcessItemDefinitions builds its wrapping member on the first read and returns that
    /// cached member's Collection on later reads. It passes this object as owner and the member
    /// name as a string literal, so renaming the property does not change that string.
    /// BusinessProcessDefinition, by contrast, asks the factory again on every read.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class LaneDefinition : ApiObject, ILaneDefinition
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LaneDefinition" /> class.
        /// </summary>
        /// <param name="wrapperLaneDefinition">Lane definition wrapper.</param>
        /// <param name="registry">Registry.</param>
        /// <param name="subscriptionsManager">Subscriptions manager.</param>
        /// <param name="objectIdMapper">Object identifier mapper.</param>
        public LaneDefinition(Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition wrapperLaneDefinition, IFullMdmRegistry registry, Welletec.Polynom.Common.Subscriptions.ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
			: base(subscriptionsManager, objectIdMapper, registry)
		{
            // Must come before the two statements below, because both read WrapperLaneDefinition.
            // The property has only a getter, so this constructor is the one place it can be
            // assigned.
            this.WrapperLaneDefinition = wrapperLaneDefinition;
			// Registers the wrapped lane with the subscriber inherited from ApiObject. If the
			// previous statement came after this one, the subscriber would be handed null.
			this.MainPropertySubscriber.SubscribeTo(this.WrapperLaneDefinition);
			
			ObjectType objectType;
			// Enum.TryParse matches the text "LaneDefinition" case-sensitively against the member
			// names of ObjectType; nameof keeps the text in step with a class rename. If
			// ObjectType has such a member, the call returns true. If not, it returns false,
			// objectType stays at its default, and Identifier is not assigned here.
			if(Enum.TryParse(nameof(LaneDefinition), out objectType))
			{
				// The identifier combines the parsed API-level type with the wrapped lane's own
				// ObjectId, rather than any value generated in this class.
				this.Identifier = new ApiObjectIdentifier(objectType, this.WrapperLaneDefinition.ObjectId);
			}
		}
		#endregion

        #region Properties

        /// <summary>
        /// Gets wrapper object lane definition.
        /// </summary>
        public Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.ILaneDefinition WrapperLaneDefinition { get; }
        
        /// <summary>
        /// Gets the type of the lane definition.
        /// </summary>
        public LaneDefinitionType LaneDefinitionType => EnumConverter.ToLaneDefinitionType(this.WrapperLaneDefinition.LaneDefinitionType);
        /// <summary>
        /// Gets the nature.
        /// </summary>
        public string Nature => this.WrapperLaneDefinition.Nature;
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        public LanePermissions Permissions => EnumConverter.ToLanePermission(this.WrapperLaneDefinition.Permissions);
        /// <summary>
        /// Gets the business process definition.
        /// </summary>
        public IBusinessProcessDefinition BusinessProcessDefinition => Registry.Factory.CreateBusinessProcessDefinition(this.WrapperLaneDefinition.BusinessProcess);
        /// <summary>
        /// Gets the business process item definitions.
        /// </summary>
        public IModelCollection<IBusinessProcessItemDefinition> BusinessProcessItemDefinitions => (_businessProcessItemsMember ?? (_businessProcessItemsMember = Registry.Factory.CreateCollectionMember<Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions.IBusinessProcessItemDefinition, IBusinessProcessItemDefinition>(this.WrapperLaneDefinition.BusinessProcessItems, this, "BusinessProcessItemDefinitions"))).Collection;
        /// <summary>
        /// Gets a value indicating whether this instance is nature initiation.
        /// </summary>
        public bool IsNatureInitiation => Registry.TicketsModelRegistry.IsLaneInitiation(this.WrapperLaneDefinition);
        /// <summary>
        /// Gets a value indicating whether this instance is nature execution.
        /// </summary>
        public bool IsNatureExecution => Registry.TicketsModelRegistry.IsLaneExecution(this.WrapperLaneDefinition);
        /// <summary>
        /// Gets a value indicating whether this instance is nature approving.
        /// </summary>
        public bool IsNatureApproving => Registry.TicketsModelRegistry.IsLaneApproving(this.WrapperLaneDefinition);
        /// <summary>
        /// Gets a value indicating whether this instance is nature finish.
        /// </summary>
        public bool IsNatureFinish => Registry.TicketsModelRegistry.IsLaneFinish(this.WrapperLaneDefinition);

        /// <summary>
        /// Lane definition business process items members.
        /// </summary>
        private ICollectionWrappingMember<IBusinessProcessItemDefinition> _businessProcessItemsMember;
		#endregion
    }
}
