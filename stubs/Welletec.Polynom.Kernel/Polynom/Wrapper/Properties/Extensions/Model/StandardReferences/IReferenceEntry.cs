// Stand-in for the catalogue engine: IReferenceEntry, the reference entry contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IReferenceEntry : IModelObject
    {
    }
}
