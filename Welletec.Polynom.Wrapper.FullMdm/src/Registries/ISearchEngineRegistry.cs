using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.FullText;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Scopes;

namespace Welletec.Polynom.Wrapper.FullMdm.Registries
{
    /// <summary>
    /// Реестр поискового движка.
    /// </summary>
    public interface ISearchEngineRegistry
    {
        /// <summary>
        /// Инициализирован.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Менеджер полнотекстового поиска.
        /// </summary>
        FullTextManager FullTextManager { get; }

        /// <summary>
        /// Возвращает область полнотекстового поиска.
        /// </summary>
        /// <param name="searchText">Текст поиска</param>
        IPropertyOwnerScope GetFullTextSearchScope(string searchText);

        /// <summary>
        /// Загружает менджер полнотекстового поиска.
        /// </summary>
        FullTextManager LoadFullTextManager();
    }
}
