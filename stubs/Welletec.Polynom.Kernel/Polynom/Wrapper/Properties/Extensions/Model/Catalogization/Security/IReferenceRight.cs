// Stand-in for the catalogue engine: IReferenceRight, the reference right contract of the property model (Catalogization.Security). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security
{
    public interface IReferenceRight : IModelObject
    {
        object Subject { get; }
    }
}
