// Stand-in for the catalogue engine: ILinkable, the linkable contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkable : ILocateableApiObject, Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelObject
    {
        IGroup OwnerGroup { get; }

        IElement LinkedElement { get; }

        ILinkInstance GetLinkInstance(object wrapperLink);

        ILink GetRoleLinkDefEnd(ILinkDefinitionEnd WrapperLinkDefinitionEnd);

        string AbsoluteCode { get; }
    }
}
