// Stand-in for the catalogue engine: IConcept, the concept contract of the property model (Concepts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConcept : IContract
    {
        IPropertySource GetPropertySource(IPropertyDefinition propertyDefinition);

        IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource);
    }
}
