// Stand-in for the catalogue engine: IContractPropertySource, the contract property source contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContractPropertySource
    {
        IEnumerable<INestedContractPropertySourceWrapper> NestedContractPropertySourceWrappers { get; }

        IPropertyDefinition GetPropertyDefinition();
    }
}
