// Stand-in for the catalogue engine: IContractsPackageRegistry, the contracts package registry contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContractsPackageRegistry
    {
        IModelCollection<IContractPropertySource> AllIndexableContractPropertySources { get; }

        IModelCollection<IContractPropertySource> AllPublicContractPropertySources { get; }
    }
}
