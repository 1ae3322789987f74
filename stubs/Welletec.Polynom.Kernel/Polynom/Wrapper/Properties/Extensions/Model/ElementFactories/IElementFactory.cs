// Stand-in for the catalogue engine: IElementFactory, the element factory contract of the property model (ElementFactories). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Codification;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories
{
    public interface IElementFactory : IAbsoluteCodeableApiObject, ICodeableApiObject, IModelObject, IDeleteable
    {
        IGroup Group { get; }

        IElementFactoryTable CreateElementFactoryTable();

        IViewpointTableDefinition CreateTemplateViewpointTableDefinition(Guid? id);

        IModelCollection<IElementFactoryTable> ElementFactoryTables { get; }

        IModelCollection<IViewpointTableDefinition> TemplateViewpointTableDefinitions { get; }

        IModelCollection<IContractPropertySource> LocationContractPropertySources { get; }

        void AddLocationContractPropertySource(IContractPropertySource contractPropertySource);

        void RemoveLocationContractPropertySource(IContractPropertySource contractPropertySource);
    }
}
