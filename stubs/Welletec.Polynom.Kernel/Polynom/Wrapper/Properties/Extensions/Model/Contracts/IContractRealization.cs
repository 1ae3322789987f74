// Stand-in for the catalogue engine: IContractRealization, the contract realization contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContractRealization : IModelObject
    {
        bool OwnPropertyValues { get; set; }

        bool OwnPropertyValuesEnabled { get; }
    }
}
