// Stand-in for the catalogue engine: a category of tickets. Not the real engine.
namespace Welletec.Polynom.Wrapper.Tickets.Extensions.Model.Categories
{
    public interface ITicketsCategory
    {
    }
}
