// Stand-in for the catalogue engine: something access rights are given to (a user or a role). Not the real engine.
namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityAccessSubject : ISecurityElement
    {
    }
}
