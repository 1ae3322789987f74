// Stand-in for the catalogue engine: IStructureConceptSecurity, the structure concept security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureConceptSecurity : IModelObject
    {
        IModelCollection<IStructureConceptRight> Rights { get; }

        IConcept Concept { get; }

        IStructureSecurity StructureSecurity { get; }

        IStructureSecurityStorable StructureSecurityStorable { get; }
    }
}
