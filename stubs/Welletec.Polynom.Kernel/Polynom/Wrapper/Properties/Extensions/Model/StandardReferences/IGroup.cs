// Stand-in for the catalogue engine: IGroup, the group contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IGroup : IMultiGroup
    {
    }
}
