// Stand-in for the catalogue engine: the mark of a class that deploys and opens a model. Not the real engine.
namespace Welletec.Polynom.Engine.Metamodel.StandardStereotypes;

/// <summary>
/// Marks the class of a model whose Deploy and OpenObjectSpace the engine calls.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class IsModelClassAttribute : Attribute
{
}
