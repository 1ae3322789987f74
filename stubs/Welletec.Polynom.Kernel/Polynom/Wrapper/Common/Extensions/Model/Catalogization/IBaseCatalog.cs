// Stand-in for the catalogue engine: a catalogue of the wrapper model. Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;

namespace Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization
{
    public interface IBaseCatalog : IModelObject, IAbleToHaveId, IAbleToHaveName, IBaseGroupOwner
    {
    }
}
