// Stand-in for the catalogue engine: the business process a storage's tickets run, as the stand-in's settings describe it. Not the real engine.
using System.Text.Json.Serialization;
using Welletec.Polynom.Wrapper.Tickets;

namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// The business process every new ticket of a storage runs, which the real product authors in another tool: from its
    /// start the ticket goes to the first of its user tasks; a task's commands lead to another task, or to the finish
    /// (<see cref="FinishName"/>). Entering a task or the finish gives the ticket that one's status.
    /// </summary>
    public class TicketBusinessProcessSettings
    {
        /// <summary> What a command names as where it leads to go to the finish. </summary>
        public const string FinishName = "Finish";

        public List<TaskSettings> Tasks { get; set; } = [];

        [JsonConverter(typeof(JsonStringEnumConverter<TicketStatus>))]
        public TicketStatus FinishStatus { get; set; }

        /// <summary> A user task: its name, the ticket's status while it is open, and its commands. </summary>
        public class TaskSettings
        {
            public string Name { get; set; }

            [JsonConverter(typeof(JsonStringEnumConverter<TicketStatus>))]
            public TicketStatus Status { get; set; }

            public List<CommandSettings> Commands { get; set; } = [];
        }

        /// <summary> A command of a task: its name and the task (or the finish) it leads to. </summary>
        public class CommandSettings
        {
            public string Name { get; set; }

            public string To { get; set; }
        }
    }
}
