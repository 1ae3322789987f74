// Stand-in for the catalogue engine: IIntersectPropertyOwnerScope, the intersect property owner scope contract of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IIntersectPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
