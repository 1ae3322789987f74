// Stand-in for the catalogue engine: IStructureRight, the structure right contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureRight : IModelObject
    {
        bool Read { get; set; }

        IStructureSecurity Security { get; }

        object Subject { get; }

        bool ReadWrite { get; set; }

        bool CreatingDeleting { get; set; }

        bool CanChangeRead { get; }

        bool CanChangeReadWrite { get; }

        bool CanChangeCreatingDeleting { get; }

        bool IsOverriddenByReferenceAdministratorRight { get; }

        IStructureRightStorable RealRight { get; }
    }
}
