// Stand-in for the catalogue engine: a model member whose value is computed. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;

public interface ICalculatedMember<out T>
{
    T Value { get; }
}
