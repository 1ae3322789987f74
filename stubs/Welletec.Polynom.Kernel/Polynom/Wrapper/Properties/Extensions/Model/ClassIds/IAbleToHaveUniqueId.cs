// Stand-in for the catalogue engine: IAbleToHaveUniqueId, the able to have unique id contract of the property model (ClassIds). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.ClassIds
{
    public interface IAbleToHaveUniqueId : IModelObject
    {
    }
}
