// Stand-in for the catalogue engine: a permission. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions
{
    public interface IPermission : IModelObject, IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        bool CurrentUserHasPermission { get; }

        IModelCollection<IPermissionItem> PermissionItems { get; }
    }
}
