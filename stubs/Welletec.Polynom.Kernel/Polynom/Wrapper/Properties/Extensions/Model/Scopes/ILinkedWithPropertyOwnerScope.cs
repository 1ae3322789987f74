// Stand-in for the catalogue engine: ILinkedWithPropertyOwnerScope, the linked with property owner scope contract of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface ILinkedWithPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
