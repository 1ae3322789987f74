// Stand-in for the catalogue engine: a member (attribute or role) of a runtime classifier. Not the real engine.
namespace Welletec.Polynom.Engine.Runtimemodel.Interfaces
{
    /// <summary>
    /// A member of a runtime classifier.
    /// </summary>
    public interface IRunTimeClassifierMember
    {
    }
}
