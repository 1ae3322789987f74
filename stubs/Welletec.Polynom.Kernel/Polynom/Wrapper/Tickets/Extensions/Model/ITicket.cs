// Stand-in for the catalogue engine: a ticket. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands;

namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicket : ITicketMessagesOwner, IPropertyOwner, IFilesOwner, IDeleteable, IAbleToHaveId, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        void AddApprovementStage();

        void AddSubscriber(IUser user);

        IModelCollection<IContract> AllContracts { get; }

        IModelCollection<IConcept> AutoAppointedConcepts { get; }

        IModelCollection<IBusinessProcessDisplayItem> BusinessProcessDisplayItems { get; }

        bool CanAddApprovementStage { get; }

        bool CanDelete { get; }

        bool CanDerealizeContract(IContract contract);

        bool CanEditAdditionalProperties { get; }

        bool CanEditAttachments { get; }

        bool CanEditCurrentAccountableUser { get; }

        bool CanEditDescription { get; }

        bool CanEditName { get; }

        bool CanEditNature { get; }

        bool CanEditNumber { get; }

        bool CanEditObjectLocation { get; }

        bool CanEditPlannedDateOfCompletion { get; }

        bool CanEditPriority { get; }

        bool CanEditStructureItemLocation { get; }

        bool CanRealizeContract(IContract contract);

        bool CanRevoke { get; }

        IEnumerable<IBusinessProcessCommand> Commands { get; }

        IModelCollection<ITicketMessage> Comments { get; }

        IUser Creator { get; }

        IUser CurrentAccountableUser { get; }

        DateTime DateOfCompletion { get; }

        DateTime DateOfCreation { get; }

        DateTime DateOfStart { get; }

        IModelCollection<IFile> Files { get; }

        IContractRealization GetContractRealization(IContract contract);

        IEnumerable<IProperty> GetProperties(OwnerPropertiesOptions options);

        IProperty GetProperty(string propDefCode, IContract contract, bool ignoreEvents);

        IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents);

        IPropertyValue GetPropertyValue(string propDefCode);

        int GetProtection();

        IModelCollection<IConcept> InheritedConcepts { get; }

        bool IsSubscribedByCurrentUser { get; set; }

        bool IsSubscribedByUser(IUser user);

        bool IsUnread { get; set; }

        bool IsUnreadFor(IUser user);

        TicketNature Nature { get; set; }

        string Number { get; set; }

        string ObjectLocation { get; }

        DateTime PlannedDateOfCompletion { get; set; }

        TicketPriority Priority { get; set; }

        IModelCollection<IProperty> Properties { get; }

        IModelCollection<IContract> RealizedContracts { get; }

        bool Realizes(IContract contract);

        void RemoveSubscriber(IUser user);

        void ReportToAdministrator(string reportMessage);

        void Revoke(string comment);

        IModelCollection<IOwnerScope> Scopes { get; }

        void SetCurrentAccountableUser(IUser user, string comment);

        void SetIsUnreadFor(IUser user, bool value);

        void SetObjectLocation(string newObjectLocation, string comment);

        void SetStructureItemLocation(string newStructureItemLocation, string comment, bool isNeededToResetExecutors, bool isNeededToResetApprovers);

        TicketStatus Status { get; }

        string StructureItemLocation { get; }

        IModelCollection<ITicketMessage> SystemEvents { get; }

        IProperty TileImage { get; }
    }
}
