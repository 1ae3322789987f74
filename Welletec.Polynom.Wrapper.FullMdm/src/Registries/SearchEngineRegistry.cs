/*
 * Keeps the storage's full-text manager, loaded through the properties model registry, and builds
 * full-text search scopes over it. LoadFullTextManager has to run first: until then
 * FullTextManager is null and Initialized is false.
 */
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр поискового движка: держит менеджер полнотекстового поиска хранилища, загруженный
    /// моделью, и строит по нему области поиска.
    /// </summary>
    internal class SearchEngineRegistry : ISearchEngineRegistry
    {
        private readonly IFullMdmRegistry _registry;

        public SearchEngineRegistry(IFullMdmRegistry registry)
        {
            _registry = registry;
        }

        /// <inheritdoc />
        public bool Initialized => FullTextManager != null && FullTextManager.Initialized;

        /// <inheritdoc />
        public FullTextManager FullTextManager { get; private set; }

        /// <inheritdoc />
        public IPropertyOwnerScope GetFullTextSearchScope(string searchText)
        {
            // Uses whatever manager is held at the time of the call, which is null before any
            // load.
            return _registry.PropertiesModelRegistry.FullTextPackageRegistry.CreateFullTextSearchScope(FullTextManager, searchText);
        }

        /// <inheritdoc />
        public FullTextManager LoadFullTextManager()
        {
            // Each call reloads and replaces the held manager, so scopes built after it use the
            // new one.
            FullTextManager = _registry.PropertiesModelRegistry.FullTextPackageRegistry.LoadFullTextManager();
            return FullTextManager;
        }
    }
}
