// Stand-in for the catalogue engine: what a ticket, its messages and its business process do beyond keeping their members' values. Not the real engine.
using System.Reflection;
using Welletec.Polynom.StorageService;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;
using Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.Commands;

namespace Welletec.Polynom.Wrapper.Properties
{
    public partial class ModelObjectProxy
    {
        /// <summary>
        /// The engine's definition of the ticket business process the settings describe: a start that leads to the first
        /// task, the user tasks with the status each gives, a task's commands as sequence flows to the task (or the
        /// finish) they lead to, the finish with its status, and one lane that holds them all.
        /// </summary>
        public static IBusinessProcessDefinition CreateBusinessProcessDefinition(TicketBusinessProcessSettings settings)
        {
            var nodes = settings.Tasks.ToDictionary(task => task.Name, task => Made(typeof(IUserTaskDefinition), ("Name", task.Name), ("InputStatusValue", task.Status)));
            var finish = Made(typeof(IFinishEventDefinition), ("InputStatusValue", settings.FinishStatus));
            nodes[TicketBusinessProcessSettings.FinishName] = finish;
            foreach (var task in settings.Tasks)
            {
                nodes[task.Name].SetValue("NextNodes", Collection(task.Commands.Select(command => (IBusinessProcessItemDefinition)Made(typeof(ISequenceFlowDefinition),
                    ("CommandName", command.Name), ("NextNodes", Collection([(IBusinessProcessItemDefinition)nodes[command.To]]))))));
            }

            var lane = Made(typeof(ILaneDefinition), ("BusinessProcessItems", Collection(nodes.Values.Cast<IBusinessProcessItemDefinition>())));
            var start = Made(typeof(IStartEventDefinition), ("NextNodes", Collection([(IBusinessProcessItemDefinition)nodes[settings.Tasks[0].Name]])));
            return (IBusinessProcessDefinition)Made(typeof(IBusinessProcessDefinition), ("StartEvent", start), ("FinishEvent", finish), ("Lanes", Collection([(ILaneDefinition)lane])));
        }

        /// <summary>
        /// Tickets: a ticket the tickets manager makes is raised by the current user, its accountable user, at the time it is
        /// made, and runs the storage's business process (the migration manager's default definition) from its start, with a
        /// display item for each of the process's tasks. Its commands are those of its current task; executing one moves it
        /// along the command's flow: the task left is completed, and the task entered (or the finish) gives the ticket its
        /// status. A comment (on a ticket or a message) has the current user as its author, its owner and the time; each change
        /// of a ticket's status (by a command, or a revocation, which cancels it) or accountable user is recorded among its
        /// messages as a system event, "member: new value", with the note given.
        /// </summary>
        private bool TryInvokeTickets(MethodInfo method, object[] args, out object result)
        {
            result = null;
            switch (method.Name)
            {
                case "CreateTicket" when this is ITicketsManager manager:
                    var ticket = (ModelObjectProxy)InvokeLocked(method, args);
                    var process = manager.TicketMigrationManager.DefaultBusinessProcessDefinition;
                    lock (ticket._values)
                    {
                        ticket.SetValue("Creator", CurrentUser());
                        ticket.SetValue("CurrentAccountableUser", ticket.GetValue("Creator"));
                        ticket.SetValue("DateOfCreation", DateTime.Now);
                        if (process.StartEvent != null)
                        {
                            foreach (var task in process.Lanes.SelectMany(lane => lane.BusinessProcessItems).OfType<IUserTaskDefinition>())
                            {
                                var displayItem = Made(typeof(IBusinessProcessDisplayItem), ("TaskName", task.Name), ("Task", task));
                                ticket.Own(displayItem);
                                ticket.AddTo("BusinessProcessDisplayItems", displayItem);
                            }

                            ticket.Enter(process.StartEvent.NextNodes.First(), null);
                        }
                    }

                    result = ticket;
                    return true;
                case "Execute" when this is IBusinessProcessCommand:
                    var owner = (ModelObjectProxy)GetValue("Ticket");
                    lock (owner._values)
                    {
                        owner.Enter(((ISequenceFlowDefinition)GetValue("Flow")).NextNodes.First(), (string)args[0]);
                    }

                    return true;
                case "CreateComment" when this is ITicketMessagesOwner:
                    result = Record(TicketMessageType.Comment, string.Empty, (string)args[0]);
                    return true;
                case "SetCurrentAccountableUser" when this is ITicket:
                    Change("CurrentAccountableUser", args[0], (string)args[1]);
                    return true;
                case "Revoke" when this is ITicket:
                    Change("Status", TicketStatus.Canceled, (string)args[0]);
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The ticket enters a node of its process: the task it leaves is completed, the task it enters is open again and
        /// its display item has the ticket's accountable user; its commands are the flows that leave the node, and the
        /// node's input status is the ticket's (at the finish, with the date of completion).
        /// </summary>
        private void Enter(IBusinessProcessItemDefinition node, string note)
        {
            foreach (var displayItem in ((ITicket)this).BusinessProcessDisplayItems.Cast<ModelObjectProxy>())
            {
                if (displayItem.GetValue("Task") == node)
                {
                    displayItem.SetValue("IsCompleted", false);
                    displayItem.SetValue("DateOfCompletion", DateTime.MinValue);
                    displayItem.SetValue("CurrentAccountableUser", GetValue("CurrentAccountableUser"));
                }
                else if (displayItem.GetValue("Task") == GetValue("CurrentNode"))
                {
                    displayItem.SetValue("IsCompleted", true);
                    displayItem.SetValue("DateOfCompletion", DateTime.Now);
                }
            }

            SetValue("CurrentNode", node);
            SetValue("Commands", node.NextNodes.OfType<ISequenceFlowDefinition>().Select(flow => (IBusinessProcessCommand)Made(typeof(IBusinessProcessCommand),
                ("Name", flow.CommandName), ("Flow", flow), ("Ticket", this))).ToList());
            if (node is IFinishEventDefinition)
            {
                SetValue("DateOfCompletion", DateTime.Now);
            }

            Change("Status", ((ModelObjectProxy)node).GetValue("InputStatusValue"), note);
        }

        /// <summary> A member of the ticket changes, and a system event records it (a user by its login). </summary>
        private void Change(string member, object value, string note)
        {
            SetValue(member, value);
            Record(TicketMessageType.SystemEvent, $"{member}: {(value as IUser)?.Login ?? value}", note);
        }

        /// <summary>
        /// A message of this ticket or message, by the current user, now: among its messages, and a ticket's comments or system events.
        /// </summary>
        private ModelObjectProxy Record(TicketMessageType messageType, string header, string body)
        {
            var message = Made(typeof(ITicketMessage), ("MessageType", messageType), ("Header", header), ("HeaderStored", header), ("Body", body ?? string.Empty),
                ("Author", CurrentUser()), ("DateOfCreation", DateTime.Now), ("Owner", this), ("OwnerTicket", this as ITicket ?? GetValue("OwnerTicket")));
            message._owner = this;
            AddTo("Messages", message);
            if (this is ITicket)
            {
                AddTo(messageType == TicketMessageType.Comment ? "Comments" : "SystemEvents", message);
            }

            return message;
        }
    }
}
