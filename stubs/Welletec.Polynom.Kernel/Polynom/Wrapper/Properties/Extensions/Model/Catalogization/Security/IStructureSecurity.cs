// Stand-in for the catalogue engine: IStructureSecurity, the structure security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IStructureSecurity : IModelObject
    {
        IStructureItemWithSecurity StructureItem { get; }

        IStructureConceptSecurity CreateConceptSecurity(IConcept concept);

        void DeleteConceptSecurity(IConcept concept);

        IModelCollection<IStructureRight> Rights { get; }

        bool CurrentUserCanEditSecuritySettings { get; }

        bool CurrentUserCanCreateAndDeleteChildItems { get; }

        IModelCollection<IStructureConceptSecurity> SecurityConcepts { get; }

        IEnumerable<IStructureSecurity> ChildrenSecurities { get; }

        IStructureRightStorable AddRight(ISecurityAccessSubject securityAccessSubject);

        void RemoveRight(object securityAccessSubject);

        void RecalculateAllRightsWholeHierarchy();
    }
}
