// Stand-in for the catalogue engine: ILinkInstance, the link instance contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Contracts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkInstance : IPropertyOwner, IDeleteable
    {
        ILinkable SourceLinkableItem { get; }

        IContractRealization GetContractRealization(IContract contract);

        ILinkable DestinationLinkableItem { get; }

        ILink DestinationLink { get; }

        ILink SourceLink { get; }
    }
}
