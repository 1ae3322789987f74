// Stand-in for the catalogue engine: a role. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IRole : ISecurityAccessSubject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        IModelCollection<IUser> AllUsers { get; }

        string Name { get; set; }

        IModelCollection<IPosition> Positions { get; }

        IModelCollection<IUser> Users { get; }
    }
}
