// Stand-in for the catalogue engine: IContract, the contract contract of the property model (Contracts). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts
{
    public interface IContract : IModelObject
    {
    }
}
