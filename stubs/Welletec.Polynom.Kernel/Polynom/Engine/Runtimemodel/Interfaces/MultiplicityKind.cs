// Stand-in for the catalogue engine: the multiplicity of an association end. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces;

public enum MultiplicityKind
{
    OneToMany,
    ManyTolMany,
    Many
}
