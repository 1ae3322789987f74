// Stand-in for the catalogue engine: a role (association end) of a runtime classifier. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    /// <summary>
    /// A role of a runtime classifier: the end of an association.
    /// </summary>
    public interface IRunTimeRole : IRunTimeClassifierMember
    {
    }
}
