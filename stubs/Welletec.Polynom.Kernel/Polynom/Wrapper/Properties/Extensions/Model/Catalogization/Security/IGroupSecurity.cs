// Stand-in for the catalogue engine: IGroupSecurity, the group security contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IGroupSecurity : IStructureSecurity, IModelObject
    {
        IModelCollection<IGroupRight> Rights { get; }
    }
}
