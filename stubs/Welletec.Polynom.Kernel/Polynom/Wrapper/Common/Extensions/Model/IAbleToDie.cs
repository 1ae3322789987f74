// Stand-in for the catalogue engine: a model object that ends when its stored object is gone. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IAbleToDie
{
    /// <summary> False once the stored object behind it is deleted. </summary>
    bool IsAlive { get; }
}
