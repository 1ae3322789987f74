// Stand-in for the catalogue engine: IElementFactoryTable, the element factory table contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactoryTable : IAbsoluteCodeableApiObject, IDeleteable, IAbleToHaveChangeableName, IConceptAppointer, IPropertyOwnerScope, IStructureItemWithTableSettings
    {
        IElementFactory ElementFactory { get; }

        IElementFactoryTableRow CreateElementFactoryTableRow();

        IModelCollection<IElementFactoryTableRow> ElementFactoryTableRows { get; }

        IModelCollection<IContractPropertySource> CoreContractPropertySources { get; }

        IModelCollection<IContract> CoreContracts { get; }

        string Prefix { get; set; }

        Guid Id { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        void AddCoreContractPropertySource(IContractPropertySource contractPropertySource);

        void RemoveCoreContractPropertySource(IContractPropertySource contractPropertySource);
    }
}
