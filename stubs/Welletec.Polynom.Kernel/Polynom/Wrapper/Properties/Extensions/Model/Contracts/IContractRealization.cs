// Stand-in for the catalogue engine: IContractRealization, the contract realization contract of the property model (Contracts). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContractRealization
    {
    }
}
