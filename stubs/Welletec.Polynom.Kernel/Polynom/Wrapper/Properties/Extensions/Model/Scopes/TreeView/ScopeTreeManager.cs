// Stand-in for the catalogue engine: ScopeTreeManager, what a scope tree shows the scopes for (Scopes). Not the real engine.
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Links;

namespace Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes.TreeView
{
    public class ScopeTreeManager
    {
        /// <summary> The link definition end whose scopes the tree shows; null for none. </summary>
        public ILinkDefinitionEnd LinkDefinitionEnd { get; set; }
    }
}
