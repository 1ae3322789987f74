// Stand-in for the catalogue engine: a model object with an id. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IAbleToHaveId
{
    Guid Id { get; }
}
