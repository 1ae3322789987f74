// Stand-in for the catalogue engine: IPropertyOwner, the property owner contract of the property model (Ownership). Not the real engine.
using Welletec.Polynom.Wrapper.Properties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Engine.Common.Interfaces;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership
{
    public interface IPropertyOwner : IModelObject, IPropertyValueOwner, IAbleToHaveId
    {
        short TypeId { get; }

        bool IsAlive { get; }

        IModelCollection<IContract> RealizedContracts { get; }

        IModelCollection<IConcept> AutoAppointedConcepts { get; }

        IEnumerable<IModelObject> OwnerFormulaData { get; }

        IOwnerProperties GetOwnerProperties(OwnerPropertiesOptions options, bool ignoreEvents);

        IContractRealization RealizeContract(IContract contract);

        bool DerealizeContract(IContract contract);

        void AddDynamicProperty(IContractPropertySource contractPropertySource);

        IModelCollection<IProperty> Properties { get; }

        object GetProtection();

        IProperty TileImage { get; }

        IBaseCollectionWrappingMember<IContract> AllContracts { get; }

        IBaseCollectionWrappingMember<IConcept> InheritedConcepts { get; }

        IModelCollection<IOwnerScope> Scopes { get; }

        bool CanRealizeContract(IContract contract);

        bool CanDerealizeContract(IContract contract);

        bool Realizes(IContract contract);

        List<IProperty> GetProperties(OwnerPropertiesOptions options);

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyValues.IPropertyValue GetPropertyValue(string propDefCode);

        IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents);

        IProperty GetProperty(string propDefCode, IContract contract, bool ignoreEvents);

        IContractRealization GetContractRealization(IContract contract);

        IPropertyValueOwnerData Data { get; }

        ObjectState ObjectState { get; }

        object Identifier { get; }

        IOwnerProperties GetOwnerProperties(bool ignoreEvents);
    }
}
