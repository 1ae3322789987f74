// Stand-in for the catalogue engine: IViewpointTableDefinition, the viewpoint table definition contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointTableDefinition : IPropertyOwner, IModelObject, IDeleteable
    {
        IElementFactory ElementFactory { get; }

        Guid Id { get; }

        IModelCollection<IContract> RealizedContracts { get; }

        IModelCollection<IContract> AllContracts { get; }

        IModelCollection<IConcept> InheritedConcepts { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept> AutoAppointedConcepts { get; }

        System.Collections.Generic.IEnumerable<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty> Properties { get; }

        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.IOwnerScope> Scopes { get; }

        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.IProperty TileImage { get; }

        bool CanRealizeContract(IContract arg0);

        bool CanDerealizeContract(IContract arg0);

        bool Realizes(IContract arg0);

        List<IProperty> GetProperties(Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.OwnerProperties.OwnerPropertiesOptions options);

        IPropertyValue GetPropertyValue(string propDefCode);

        IProperty GetProperty(IPropertyQualifier arg0, bool ignoreEvents);

        IProperty GetProperty(string propDefCode, IContract arg1, bool ignoreEvents);

        IContractRealization GetContractRealization(IContract arg0);

        object GetProtection();
    }
}
