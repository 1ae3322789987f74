// Stand-in for the catalogue engine: a department. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Security.Extensions.Model
{
    public interface IDepartment : ISecurityElement, IDepartmentOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.ICodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        bool CanMoveTo(IDepartment destination);

        void MoveTo(IDepartment destination);

        string Name { get; set; }

        string Phone { get; set; }

        IModelCollection<IPosition> Positions { get; }

        IModelCollection<IDepartment> SubDepartments { get; }

        IDepartment SuperDepartment { get; }

        string Web { get; set; }
    }
}
