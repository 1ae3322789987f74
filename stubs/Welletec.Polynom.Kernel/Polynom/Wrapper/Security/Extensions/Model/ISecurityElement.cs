// Stand-in for the catalogue engine: an element of the security structure. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface ISecurityElement : IModelObject, IDeleteable, IAbleToHaveId, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        string Code { get; set; }

        string Description { get; set; }

        Guid ExternalId { get; }

        ISecurityManager SecurityManager { get; }
    }
}
