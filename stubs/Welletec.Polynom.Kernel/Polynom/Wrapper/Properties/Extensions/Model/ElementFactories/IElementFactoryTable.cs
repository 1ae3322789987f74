// Stand-in for the catalogue engine: IElementFactoryTable, the element factory table contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership.Table;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactoryTable : Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification.IAbsoluteCodeableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IDeleteable, Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation.IAbleToHaveChangeableName, IConceptAppointer, IPropertyOwnerScope, IStructureItemWithTableSettings
    {
        IElementFactory ElementFactory { get; }

        IElementFactoryTableRow CreateElementFactoryTableRow();

        IModelCollection<IElementFactoryTableRow> ElementFactoryTableRows { get; }

        IModelCollection<IContractPropertySource> CoreContractPropertySources { get; }

        IModelCollection<IContract> CoreContracts { get; }

        string Prefix { get; set; }

        Guid Id { get; }

        bool TableSettingsAreOverriddenForCurrentUser { get; set; }

        void AddCoreContractPropertySource(IContractPropertySource arg0);

        void RemoveCoreContractPropertySource(IContractPropertySource arg0);
    }
}
