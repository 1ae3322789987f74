// Stand-in for the catalogue engine: IViewpointTableDefinition, the viewpoint table definition contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointTableDefinition : IPropertyOwner, IModelObject, IDeleteable
    {
        IElementFactory ElementFactory { get; }

        Guid Id { get; }

        IModelCollection<IContract> RealizedContracts { get; }

        IModelCollection<IContract> AllContracts { get; }

        IModelCollection<IConcept> InheritedConcepts { get; }

        IModelCollection<IConcept> AutoAppointedConcepts { get; }

        System.Collections.Generic.IEnumerable<IProperty> Properties { get; }

        IModelCollection<IOwnerScope> Scopes { get; }

        IProperty TileImage { get; }

        bool CanRealizeContract(IContract contract);

        bool CanDerealizeContract(IContract contract);

        bool Realizes(IContract contract);

        List<IProperty> GetProperties(OwnerPropertiesOptions options);

        IPropertyValue GetPropertyValue(string propDefCode);

        IProperty GetProperty(IPropertyQualifier propertyQualifier, bool ignoreEvents);

        IProperty GetProperty(string propDefCode, IContract contract, bool ignoreEvents);

        IContractRealization GetContractRealization(IContract contract);

        object GetProtection();
    }
}
