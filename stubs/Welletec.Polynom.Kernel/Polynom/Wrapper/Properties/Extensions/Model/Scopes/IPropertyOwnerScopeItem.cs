// Stand-in for the catalogue engine: IPropertyOwnerScopeItem, the property owner scope item contract of the property model (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Ownership;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IPropertyOwnerScopeItem
    {
        IPropertyOwner PropertyOwner { get; }
    }
}
