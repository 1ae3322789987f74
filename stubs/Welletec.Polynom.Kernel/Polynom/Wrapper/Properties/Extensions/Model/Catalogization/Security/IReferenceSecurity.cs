// Stand-in for the catalogue engine: IReferenceSecurity, the reference security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IReferenceSecurity
    {
        object ChildrenCatalogSecurities { get; }

        IReferenceRight AddRight(IRole wrapperRole);

        void RemoveRight(ISecurityAccessSubject wrapperSecurityAccessSubject);
    }
}
