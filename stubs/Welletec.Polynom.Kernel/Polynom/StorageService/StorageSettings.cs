// Stand-in for the catalogue engine: a storage of the stand-in's settings, with its users. Not the real engine.
namespace Welletec.Polynom.StorageService
{
    /// <summary>
    /// A storage the stand-in serves, as its settings name it, and the users who may sign in to it.
    /// </summary>
    public class StorageSettings
    {
        public string Name { get; set; }

        public Guid StorageId { get; set; }

        public string DisplayName { get; set; }

        public string ServiceName { get; set; }

        public List<StorageUserSettings> Users { get; set; } = [];

        /// <summary> The business process every new ticket of the storage runs (<c>TicketBusinessProcess</c>), or null. </summary>
        public TicketBusinessProcessSettings TicketBusinessProcess { get; set; }

        /// <summary> The formulas the storage holds, or null. </summary>
        public StorageFormulasSettings Formulas { get; set; }

        /// <summary> The element factories the storage holds. </summary>
        public List<ElementFactorySettings> ElementFactories { get; set; } = [];
    }
}
