// Stand-in for the catalogue engine: IPropDefGroupOwner, the prop def group owner contract of the property model (PropertyDefinitions). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions
{
    public interface IPropDefGroupOwner : IBaseGroupOwner, IModelObject
    {
    }
}
