// Stand-in for the catalogue engine: ScopeTemporaryCacheInformation, the scope temporary cache information class of the property model (Scopes). Not the real engine.
namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes
{
    public class ScopeTemporaryCacheInformation
    {
    }
}
