// Stand-in for the catalogue engine: IOwnerScope, the owner scope contract of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IOwnerScope : IPropertyOwnerScope
    {
    }
}
