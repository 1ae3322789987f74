// Stand-in for the catalogue engine: IConcept, the concept contract of the property model (Concepts). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts
{
    public interface IConcept : IContract, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveDescription
    {
        IPropertySource GetPropertySource(IPropertyDefinition propertyDefinition);

        IConceptPropertySource GetConceptPropertySource(IPropertySource propertySource);

        string Name { get; }

        IConceptPropertySource GetConceptPropertySource(object propertySource);

        IConcept CreateSubConcept(string name);

        IConcept CreateSubConcept(Guid arg0, string name);

        string Code { get; set; }

        string Description { get; set; }
    }
}
