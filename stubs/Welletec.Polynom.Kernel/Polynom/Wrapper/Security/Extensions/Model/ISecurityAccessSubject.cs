// Stand-in for the catalogue engine: a subject that access rights are given to. Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityAccessSubject
    {
    }
}
