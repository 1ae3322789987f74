// Stand-in for the catalogue engine: IPropertyOwner, the property owner contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyOwner : IModelObject, IPropertyValueOwner
    {
        short TypeId { get; }

        bool IsAlive { get; }

        IEnumerable<IContract> RealizedContracts { get; }

        IEnumerable<IConcept> AutoAppointedConcepts { get; }

        IEnumerable<IModelObject> OwnerFormulaData { get; }

        IOwnerProperties GetOwnerProperties(OwnerPropertiesOptions options, bool ignoreEvents);

        IContractRealization RealizeContract(IContract contract);

        bool DerealizeContract(IContract contract);

        void AddDynamicProperty(IContractPropertySource contractPropertySource);
    }
}
