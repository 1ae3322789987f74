// Stand-in for the catalogue engine: IReferenceSecurity, the reference security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IReferenceSecurity : IStructureSecurity, IModelObject
    {
        IEnumerable<ICatalogSecurity> ChildrenCatalogSecurities { get; }

        IReferenceRight AddRight(IRole role);

        void RemoveRight(ISecurityAccessSubject securityAccessSubject);


        IReference Reference { get; }

        new IModelCollection<IReferenceRight> Rights { get; }

        bool CurrentUserCanEditReferenceStructure { get; }
    }
}
