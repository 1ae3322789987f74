// Stand-in for the catalogue engine: IStructureConceptRight, the structure concept right contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureConceptRight : IModelObject
    {
        bool Read { get; set; }

        IStructureConceptSecurity Security { get; }

        IRole Subject { get; }

        bool ReadWrite { get; set; }

        bool IsOverridden { get; set; }

        bool IsOverriddenByReferenceAdministratorRight { get; }

        bool CanChangeRead { get; }

        bool CanChangeReadWrite { get; }
    }
}
