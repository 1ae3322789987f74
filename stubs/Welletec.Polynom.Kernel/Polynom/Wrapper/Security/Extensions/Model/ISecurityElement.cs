// Stand-in for the catalogue engine: an element of the security structure. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityElement : IModelObject, IDeleteable, IAbleToHaveId, IAbleToHaveExternalId, ICodeableApiObject, IAbleToHaveDescription
    {
        ISecurityManager SecurityManager { get; }
    }
}
