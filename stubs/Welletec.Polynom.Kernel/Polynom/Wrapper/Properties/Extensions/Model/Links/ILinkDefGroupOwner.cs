// Stand-in for the catalogue engine: ILinkDefGroupOwner, the link def group owner contract of the property model (Links). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links
{
    public interface ILinkDefGroupOwner : IBaseGroupOwner, IModelObject
    {
    }
}
