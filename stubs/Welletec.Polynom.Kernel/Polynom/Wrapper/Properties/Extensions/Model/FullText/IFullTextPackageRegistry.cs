// Stand-in for the catalogue engine: IFullTextPackageRegistry, the full text package registry contract of the property model (FullText). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText
{
    public interface IFullTextPackageRegistry
    {
        IPropertyOwnerScope CreateFullTextSearchScope(FullTextManager fullTextManager, string searchText);

        FullTextManager LoadFullTextManager();
    }
}
