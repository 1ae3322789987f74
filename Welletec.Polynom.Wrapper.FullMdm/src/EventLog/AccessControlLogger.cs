/*
 * Routes logging of security changes on catalog-tree items to the type-specific security loggers
 * held by an EventLoggersSource. Each public Log method receives the action that performs the
 * change, the item and the change details. It tests the item against catalog and group interfaces
 * in a fixed order and forwards everything to the first logger that matches, passing the action
 * along unchanged. When no interface matches, the action is invoked directly, so the change is
 * still carried out without type-specific logging. The static helper turns a RightLevel into a
 * display string taken from StringResources.
 */
using System;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Documents;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Viewpoints;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Логгер проверки доступа.
    /// </summary>
    public class AccessControlLogger
    {
        /// <summary>
        /// Supplies the six specialized security loggers used below; each Log method reads the one
        /// it needs from the source at call time rather than keeping its own reference.
        /// </summary>
        private readonly EventLoggersSource _source;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="source"></param>
        public AccessControlLogger(EventLoggersSource source)
        {
            // The source is stored as given with no null check; a null source only fails once a
            // Log method reaches a matching branch and dereferences it, while the fallback
            // branches never touch it.
            _source = source;
        }

        /// <summary>
        /// Логгер добавления прав по умолчанию.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="baseCatalog">Базовый объект на котором добавьляются права по умолчанию.</param>
        /// <param name="role">Роль для которой выставляются права по умолчанию.</param>
        public void LogBaseCatalogRightAdding(System.Action action, IBaseCatalog baseCatalog, IRole role)
        {
            // Only the three catalog kinds have default-right loggers. The checks run in order, so
            // an object implementing more than one of these interfaces is logged by the first
            // match; for example, a value that is both ICatalog and IDocumentCatalog goes to the
            // catalog logger.
            var catalog = baseCatalog as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogRightAdding(action, catalog, role);
                return;
            }
            
            // Reached only when the item is not an ICatalog, so document catalogs that also
            // implement ICatalog never get here.
            var documentCatalog = baseCatalog as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogRightAdding(action, documentCatalog, role);
                return;
            }

            var viewpointCatalog = baseCatalog as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogRightAdding(action, viewpointCatalog, role);
                return;
            }
            
            // Fallback for other base catalog types and for a null argument: `as` on null yields
            // null, every check fails, and the action runs without being logged here.
            action();
        }

        /// <summary>
        /// Логгер удаления прав по умолчанию.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="baseCatalog">Базовый объект на котором удаляются права по умолчанию.</param>
        /// <param name="role">Роль для которой удаляются права по умолчанию.</param>
        public void LogBaseCatalogRightRemoving(System.Action action, IBaseCatalog baseCatalog, IRole role)
        {
            // Same dispatch order as LogBaseCatalogRightAdding, but forwarding to
            // LogRightRemoving; keep the two methods in step when another catalog kind is added,
            // or adding and removing would be logged differently.
            var catalog = baseCatalog as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogRightRemoving(action, catalog, role);
                return;
            }
            
            var documentCatalog = baseCatalog as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogRightRemoving(action, documentCatalog, role);
                return;
            }

            var viewpointCatalog = baseCatalog as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogRightRemoving(action, viewpointCatalog, role);
                return;
            }
            
            // Unmatched or null catalogs still have the removal performed by running the action
            // directly.
            action();
        }

        /// <summary>
        /// Логгер редактирования прав.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="structureItemWithSecurity">Элемент структуры на котором меняются права.</param>
        /// <param name="role">Роль для которой выставляются права.</param>
        /// <param name="rightLevel">Уровень права.</param>
        public void LogStructureRightSetting(System.Action action, IStructureItemWithSecurity structureItemWithSecurity, IRole role, RightLevel rightLevel)
        {
            // Six kinds are tried: the three catalog interfaces first, then the three group
            // interfaces, so a catalog type wins over a group type if an item implements both.
            var catalog = structureItemWithSecurity as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogRightSetting(action, catalog, role, rightLevel);
                return;
            }
            
            var documentCatalog = structureItemWithSecurity as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogRightSetting(action, documentCatalog, role, rightLevel);
                return;
            }

            var viewpointCatalog = structureItemWithSecurity as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogRightSetting(action, viewpointCatalog, role, rightLevel);
                return;
            }
            
            // Group checks follow the catalog checks; rightLevel is passed through untouched to
            // whichever logger matches.
            var group = structureItemWithSecurity as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogRightSetting(action, group, role, rightLevel);
                return;
            }
            
            var documentGroup = structureItemWithSecurity as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogRightSetting(action, documentGroup, role, rightLevel);
                return;
            }
            
            var viewpointGroup = structureItemWithSecurity as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogRightSetting(action, viewpointGroup, role, rightLevel);
                return;
            }
            
            // Any other IStructureItemWithSecurity, or null, has its right change applied without
            // specialized logging.
            action();
        }
        
        /// <summary>
        /// Логгер переопределения унаследованного права.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="catalogNode">Узел на которором переопределяются права.</param>
        /// <param name="role">Роль для которой переопределяются права.</param>
        /// <param name="newValue">Новое значение прав.</param>
        public void LogGroupRightOverriding(System.Action action, IStructureItemWithSecurity catalogNode, IRole role, Boolean newValue)
        {
            // Only the three group kinds are checked here and catalogs are not, so a catalog
            // passed as catalogNode falls through to the direct action call below.
            var group = catalogNode as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogRightOverriding(action, group, role, newValue);
                return;
            }
            
            var documentGroup = catalogNode as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogRightOverriding(action, documentGroup, role, newValue);
                return;
            }
            
            var viewpointGroup = catalogNode as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogRightOverriding(action, viewpointGroup, role, newValue);
                return;
            }
            
            // Reached for catalogs, unknown node types and null; newValue is then not passed to
            // any logger here.
            action();
        }


        /// <summary>
        /// Логгер добавления права на концепты.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="structureItem">Структруный элемент на котором добавляется право.</param>
        /// <param name="concept">Концепт, на который добавляется право.</param>
        public void LogConceptRightAdded(System.Action action, IStructureItemWithSecurity structureItem, IConcept concept)
        {
            // Same six-way order as LogStructureRightSetting: catalog, document catalog, viewpoint
            // catalog, group, document group, viewpoint group; the concept is forwarded unchanged.
            var catalog = structureItem as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogConceptRightAdded(action, catalog, concept);
                return;
            }
            
            var documentCatalog = structureItem as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogConceptRightAdded(action, documentCatalog, concept);
                return;
            }

            var viewpointCatalog = structureItem as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogConceptRightAdded(action, viewpointCatalog, concept);
                return;
            }
            
            var group = structureItem as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogConceptRightAdded(action, group, concept);
                return;
            }
            
            var documentGroup = structureItem as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogConceptRightAdded(action, documentGroup, concept);
                return;
            }
            
            var viewpointGroup = structureItem as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogConceptRightAdded(action, viewpointGroup, concept);
                return;
            }
            
            // Fallback: the concept right is still added by running the action directly.
            action();
        }
        
        /// <summary>
        /// Логгер удаления права на концепты.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="structureItem">Структруный элемент на котором добавляется право.</param>
        /// <param name="concept">Концепт, с которого удаляется право.</param>
        public void LogConceptRightRemoved(System.Action action, IStructureItemWithSecurity structureItem, IConcept concept)
        {
            // Mirrors LogConceptRightAdded with the removal methods in the same type order, so an
            // item is handled by the same kind of logger whether a concept right is added or
            // removed.
            var catalog = structureItem as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogConceptRightRemoved(action, catalog, concept);
                return;
            }
            
            var documentCatalog = structureItem as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogConceptRightRemoved(action, documentCatalog, concept);
                return;
            }

            var viewpointCatalog = structureItem as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogConceptRightRemoved(action, viewpointCatalog, concept);
                return;
            }
            
            var group = structureItem as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogConceptRightRemoved(action, group, concept);
                return;
            }
            
            var documentGroup = structureItem as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogConceptRightRemoved(action, documentGroup, concept);
                return;
            }
            
            var viewpointGroup = structureItem as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogConceptRightRemoved(action, viewpointGroup, concept);
                return;
            }
            
            // Unmatched or null items still have the concept right removed, without logging here.
            action();
        }
        
        /// <summary>
        /// Логгер переопределения унаследованного права.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="structureItem">Структруный элемент на котором переопределяются права.</param>
        /// <param name="concept">Концепт, на котором переопределяется право.</param>
        /// <param name="role">Роль для которой переопределяются права.</param>
        /// <param name="newValue">Новое значение прав.</param>
        public void LogConceptRightOverriding(System.Action action, IStructureItemWithSecurity structureItem, IConcept concept, IRole role, Boolean newValue)
        {
            // Same six-way dispatch; concept, role and newValue are forwarded in that order to the
            // matching logger's LogConceptRightOverriding.
            var catalog = structureItem as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogConceptRightOverriding(action, catalog, concept, role, newValue);
                return;
            }
            
            var documentCatalog = structureItem as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogConceptRightOverriding(action, documentCatalog, concept, role, newValue);
                return;
            }

            var viewpointCatalog = structureItem as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogConceptRightOverriding(action, viewpointCatalog, concept, role, newValue);
                return;
            }
            
            var group = structureItem as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogConceptRightOverriding(action, group, concept, role, newValue);
                return;
            }
            
            var documentGroup = structureItem as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogConceptRightOverriding(action, documentGroup, concept, role, newValue);
                return;
            }
            
            var viewpointGroup = structureItem as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogConceptRightOverriding(action, viewpointGroup, concept, role, newValue);
                return;
            }
            
            // Fallback for unmatched or null items: the override is applied directly.
            action();
        }
        
        /// <summary>
        /// Логгер переопределения унаследованного права.
        /// </summary>
        /// <param name="action">Действие, котоое необходимо вызвать после логирования.</param>
        /// <param name="structureItem">Структурный элемент на котором переопределяются права.</param>
        /// <param name="concept">Концепт, для которого выставляются права.</param>
        /// <param name="role">Роль для которой переопределяются права.</param>
        /// <param name="rightLevel">Уровень прав.</param>
        public void LogConceptRightSetting(System.Action action, IStructureItemWithSecurity structureItem, IConcept concept, IRole role, RightLevel rightLevel)
        {
            // Same order again, forwarding rightLevel; unlike LogStructureRightSetting, this
            // variant also carries the concept that the right applies to.
            var catalog = structureItem as ICatalog;
            if (catalog != null)
            {
                _source.CatalogSecurityLogger.LogConceptRightSetting(action, catalog, concept, role, rightLevel);
                return;
            }
            
            var documentCatalog = structureItem as IDocumentCatalog;
            if (documentCatalog != null)
            {
                _source.DocumentCatalogSecurityLogger.LogConceptRightSetting(action, documentCatalog, concept, role, rightLevel);
                return;
            }

            var viewpointCatalog = structureItem as IViewpointCatalog;
            if (viewpointCatalog != null)
            {
                _source.ViewpointCatalogSecurityLogger.LogConceptRightSetting(action, viewpointCatalog, concept, role, rightLevel);
                return;
            }
            
            var group = structureItem as IGroup;
            if (group != null)
            {
                _source.GroupSecurityLogger.LogConceptRightSetting(action, group, concept, role, rightLevel);
                return;
            }
            
            var documentGroup = structureItem as IDocumentGroup;
            if (documentGroup != null)
            {
                _source.DocumentGroupSecurityLogger.LogConceptRightSetting(action, documentGroup, concept, role, rightLevel);
                return;
            }
            
            var viewpointGroup = structureItem as IViewpointGroup;
            if (viewpointGroup != null)
            {
                _source.ViewpointGroupSecurityLogger.LogConceptRightSetting(action, viewpointGroup, concept, role, rightLevel);
                return;
            }
            
            // Unmatched or null items get the right level set by running the action directly.
            action();
        }

        /// <summary>
        /// Получает строковое представление уровня права.
        /// </summary>
        /// <param name="rightLevel">Уровень права.</param>
        /// <returns>Строковое представление уровня права.</returns>
        public static string GetRightLevelDisplayName(RightLevel rightLevel)
        {
            // Maps each of the four RightLevel members to its resource string; for example,
            // RightLevel.Read returns StringResources.ReadAccess.
            switch (rightLevel)
            {
                case RightLevel.None:
                    return StringResources.NoAccess;
                case RightLevel.Read:
                    return StringResources.ReadAccess;
                case RightLevel.ReadWrite:
                    return StringResources.ReadWriteAccess;
                case RightLevel.CreatingDeleting:
                    return StringResources.CreateDelete;
                default:
                    // Any other value, such as an integer cast to RightLevel outside these four
                    // members, raises ArgumentOutOfRangeException carrying the offending value.
                    throw new ArgumentOutOfRangeException(nameof(rightLevel), rightLevel, null);
            }
        }
    }
}
