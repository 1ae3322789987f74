// Stand-in for the catalogue engine: a collection of model objects computed from other objects. Not the real engine.
namespace Welletec.Polynom.Wrapper.Common.Extensions.Model;

public interface IDerivedModelCollection<out T> : IModelCollection<T>
{
    /// <summary> Computes the items again. </summary>
    void Calculate();
}
