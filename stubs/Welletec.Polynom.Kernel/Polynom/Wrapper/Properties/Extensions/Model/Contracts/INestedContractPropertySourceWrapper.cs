// Stand-in for the catalogue engine: INestedContractPropertySourceWrapper, the nested contract property source wrapper contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Formulas;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface INestedContractPropertySourceWrapper : ISearchConditionTargetQualifier, IFormulaTargetQualifier, IModelObject
    {
        IContractPropertySource NestedItem { get; }

        object ContainingItem { get; }
    }
}
