// Stand-in for the catalogue engine: IElement, the element contract of the property model (StandardReferences). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model.BOSimpleProvider;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences
{
    public interface IElement : ILocateableApiObject
    {
        IGroup OwnerGroup { get; }
    }
}
