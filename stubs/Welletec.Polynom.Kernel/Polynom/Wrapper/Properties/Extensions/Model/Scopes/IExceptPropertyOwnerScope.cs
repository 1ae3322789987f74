// Stand-in for the catalogue engine: IExceptPropertyOwnerScope, the except property owner scope contract of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public interface IExceptPropertyOwnerScope : IPropertyOwnerScope
    {
    }
}
