// Stand-in for the catalogue engine: a department. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IDepartment : ISecurityElement, IDepartmentOwner, IAbleToHaveChangeableName
    {
        bool CanMoveTo(IDepartment destination);

        void MoveTo(IDepartment destination);

        string Phone { get; set; }

        IModelCollection<IPosition> Positions { get; }

        IModelCollection<IDepartment> SubDepartments { get; }

        IDepartment SuperDepartment { get; }

        string Web { get; set; }
    }
}
