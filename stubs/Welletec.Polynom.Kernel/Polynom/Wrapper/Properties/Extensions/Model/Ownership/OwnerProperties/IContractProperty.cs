// Stand-in for the catalogue engine: IContractProperty, the contract property contract of the property model (Ownership.OwnerProperties). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties
{
    public interface IContractProperty : IConceptualProperty
    {
    }
}
