// Stand-in for the catalogue engine: IMultiGroup, the multi group contract of the property model (Catalogization). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization
{
    public interface IMultiGroup : ILocateableApiObject
    {
    }
}
