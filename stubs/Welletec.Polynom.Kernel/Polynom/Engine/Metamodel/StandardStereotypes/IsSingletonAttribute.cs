// Stand-in for the catalogue engine: the mark of a class that has one object per storage. Not the real engine.
namespace Welletec.Polynom.Engine.Metamodel.StandardStereotypes;

/// <summary>
/// Marks a class of which a storage holds one object.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
public sealed class IsSingletonAttribute : Attribute
{
}
