// Stand-in for the catalogue engine: IGroup, the group contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IGroup : IMultiGroup, IModelObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseGroupOwner, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable
    {
        string Name { get; }

        IReference StructureItemReference { get; }

        IMultiCatalog ParentCatalog { get; }

        IContractRealization GetContractRealization(IContract contract);

        object Identifier { get; }

        IReference DerivedReference { get; }
    }
}
