// Stand-in for the catalogue engine: the manager of ticket migrations. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model
{
    public interface ITicketMigrationManager
    {
    }
}
