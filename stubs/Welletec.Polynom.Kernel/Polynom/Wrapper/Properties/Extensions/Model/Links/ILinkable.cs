// Stand-in for the catalogue engine: ILinkable, the linkable contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkable : ILocateableApiObject, IModelObject
    {
        IGroup OwnerGroup { get; }

        IElement LinkedElement { get; }

        ILinkInstance GetLinkInstance(object link);

        ILink GetRoleLinkDefEnd(ILinkDefinitionEnd linkDefinitionEnd);

        string AbsoluteCode { get; }
    }
}
