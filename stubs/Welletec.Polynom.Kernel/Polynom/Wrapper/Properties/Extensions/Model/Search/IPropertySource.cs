// Stand-in for the catalogue engine: IPropertySource, the property source contract of the property model (Search). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Customizing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search
{
    public interface IPropertySource : IAbleToHaveId, IAbsoluteCodeableApiObject, IModelObject
    {
        IContract OwnerContract { get; }

        IPropertyDefinition Definition { get; }

        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        IConceptPropertySource LinkedConceptPropertySource { get; }

        string AbsoluteCode { get; }

        bool IsLinked { get; }

        Guid Id { get; }

        IPropertyDefinition GetPropertyDefinition();

        IContractPropertySource GetContractPropertySource(IContract contract);
    }
}
