// Stand-in for the catalogue engine: IFullTextSearchScope, the full text search scope contract of the property model (FullText). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    public interface IFullTextSearchScope : IPropertyOwnerScope
    {
    }
}
