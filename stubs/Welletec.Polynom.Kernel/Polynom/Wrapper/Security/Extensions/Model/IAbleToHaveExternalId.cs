// Stand-in for the catalogue engine: an object with an external id. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IAbleToHaveExternalId
    {
        Guid ExternalId { get; }
    }
}
