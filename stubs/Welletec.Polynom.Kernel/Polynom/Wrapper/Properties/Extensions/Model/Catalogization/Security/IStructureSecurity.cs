// Stand-in for the catalogue engine: IStructureSecurity, the structure security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureSecurity
    {
        IStructureItem StructureItem { get; }

        IStructureConceptSecurity CreateConceptSecurity(IConcept wrapperConcept);

        void DeleteConceptSecurity(IConcept wrapperConcept);

        object Rights { get; }

        bool CurrentUserCanEditSecuritySettings { get; }

        bool CurrentUserCanCreateAndDeleteChildItems { get; }

        IModelCollection<IConcept> SecurityConcepts { get; }

        object ChildrenSecurities { get; }

        IStructureRightStorable AddRight(ISecurityAccessSubject wrapperSecurityAccessSubject);

        void RemoveRight(object wrapperSecurityAccessSubject);
    }
}
