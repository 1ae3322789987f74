// Stand-in for the catalogue engine: IGroupRight, the group right contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IGroupRight : IStructureRight, IModelObject
    {
        bool IsOverridden { get; set; }

        IStructureSecurity Security { get; }

        IRole Subject { get; }
    }
}
