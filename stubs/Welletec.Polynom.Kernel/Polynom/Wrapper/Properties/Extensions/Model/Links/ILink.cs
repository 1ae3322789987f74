// Stand-in for the catalogue engine: ILink, the link contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILink : IAbleToHaveName, IPropertyOwnerScope
    {
        ILinkDefinitionEnd LinkDefinitionEnd { get; }

        IModelCollection<ILinkable> LinkedItems { get; }

        IModelCollection<ILinkInstance> LinkedInstances { get; }

        ILinkable SourceLinkedItem { get; }
    }
}
