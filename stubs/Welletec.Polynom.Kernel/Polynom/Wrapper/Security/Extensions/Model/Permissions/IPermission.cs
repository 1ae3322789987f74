// Stand-in for the catalogue engine: a permission. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions
{
    public interface IPermission : IModelObject, IDeleteable, IAbleToHaveId, ICodeableApiObject, IAbleToHaveChangeableName, IAbleToHaveDescription
    {
        bool CurrentUserHasPermission { get; }

        IModelCollection<IPermissionItem> PermissionItems { get; }
    }
}
