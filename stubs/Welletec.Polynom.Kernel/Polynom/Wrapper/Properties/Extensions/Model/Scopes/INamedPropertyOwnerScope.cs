// Stand-in for the catalogue engine: INamedPropertyOwnerScope, the named property owner scope contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Common.Extensions.Model;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface INamedPropertyOwnerScope : IPropertyOwnerScope, IModelObject
    {
        string Name { get; }
    }
}
