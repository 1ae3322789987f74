// Stand-in for the catalogue engine: IViewpointFactoryTable, the viewpoint factory table contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IViewpointFactoryTable : IPropertyOwnerScope, IModelObject, IDeleteable, IConceptAppointer
    {
        IElementFactoryTableRow ElementFactoryTableRow { get; }


        IViewpointFactoryTableRow CreateViewpointFactoryTableRow();

        IModelCollection<IViewpointFactoryTableRow> ViewpointFactoryTableRows { get; }

        Guid Id { get; }
    }
}
