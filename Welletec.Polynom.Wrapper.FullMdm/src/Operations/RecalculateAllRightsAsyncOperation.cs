/*
 * Recalculates access rights for every standard reference and its catalog hierarchy, and requires
 * an administrator. GetItemsToProcess gathers a portion of securities level by level, starting
 * from each standard reference's security, then its child catalog securities, then nested
 * structure item securities. It stops after depth 4 or once the list exceeds MaxItemCount.
 * ExecuteOverride rejects a non-administrator, recalculates the definition rights, and then calls
 * RecalculateAllRightsWholeHierarchy on each reference's security. The base class
 * AsyncOperationWithProcessingItems is what connects the two methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.StandardReferences;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using IStructureSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity;
using IStructureRight = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureRight;
using IReferenceSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IReferenceSecurity;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations
{
    /// <summary>
    /// Операция полного пересчета инструментария прав рекурсивно
    /// </summary>
    public class RecalculateAllRightsAsyncOperation : AsyncOperationWithProcessingItems<IStructureRight>
    {
        #region Fields
        
        /// <summary>
        /// Лимит уровня захвата
        /// </summary>
        private const int DepthLimit = 5;

        /// <summary>
        /// Максимальное кол-во элементов для обработки за одну итерацию
        /// </summary>
        private const int MaxItemCount = 100;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса <see cref="RecalculateAllRightsAsyncOperation"/>
        /// </summary>
        /// <param name="subscriptionsManager">менеджер подписок</param>
        /// <param name="objectIdMapper">Маппер идентификаторов</param>
        /// <param name="registry">Мини логическая модель</param>
        public RecalculateAllRightsAsyncOperation(ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) :
            base(ObjectType.RecalculateAllRightsAsyncOperation, subscriptionsManager, objectIdMapper, registry)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Получить список справочников для пересчета
        /// </summary>
        protected override IList<IPublisher> GetItemsToProcess()
        {
            //Заполняем список условно порциями
            List<IPublisher> result = new List<IPublisher>();
            // Each pass collects exactly one depth level, re-walking the tree from the references.
            // The count is checked only between passes, so one pass can push the list well past
            // 100. For example, with 30 references each holding 4 catalogs, depth 0 gives 30,
            // depth 1 adds 120 to reach 150, and the loop stops.
            for (int depthCount = 0; result.Count <= MaxItemCount; depthCount++)
            {
                //ограничение цикла на максимальную глубину подсчета для произвольной библиотеки
                if (depthCount >= DepthLimit)
                    break;

                // The root overload always starts at depth 0, the level of the standard references
                // themselves.
                RecursiveAddItemsToProcess(0, depthCount, result);
            }

            return result;
        }

        /// <summary>
        /// Рекурсивное определение справочников для порции пересчета
        /// </summary>
        /// <param name="currentDepth">Текущий вложенный уровень пересчета</param>
        /// <param name="targetDepth">Искомый вложенный уровень пересчета</param>
        /// <param name="itemsToProcess">Обрабатываемые объекты</param>
        private void RecursiveAddItemsToProcess(int currentDepth, int targetDepth,
            IList<IPublisher> itemsToProcess)
        {
            // Depth 0 is the security of every standard reference; deeper levels are reached
            // through the overload for IReferenceSecurity.
            foreach (IReferenceSecurity refSec in Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry.AllStandardReferencesCollection.Select(reference => reference.Security))
            {
                // Securities are added only at the target depth, so shallower levels walked on the
                // way down are not added again by later passes.
                if (targetDepth == currentDepth)
                    itemsToProcess.Add(refSec);
                else
                {
                    RecursiveAddItemsToProcess(refSec, currentDepth + 1, targetDepth, itemsToProcess);
                }
            }
        }

        /// <summary>
        /// Level 1 and below: walks a reference security's child catalog securities, adding those
        /// at the target depth and recursing into the rest.
        /// </summary>
        private void RecursiveAddItemsToProcess(IReferenceSecurity security, int currentDepth, int targetDepth,
            IList<IPublisher> itemsToProcess)
        {
            foreach (IStructureSecurity structureUserSec in security.ChildrenCatalogSecurities)
            {
                if (targetDepth == currentDepth)
                    itemsToProcess.Add(structureUserSec);
                else
                {
                    RecursiveAddItemsToProcess(structureUserSec, currentDepth + 1, targetDepth, itemsToProcess);
                }
            }
        }
        
        /// <summary>
        /// Level 2 and below: walks the securities of a structure item's child securable items,
        /// recursing until the target depth is reached. A branch that is shallower than the target
        /// adds nothing.
        /// </summary>
        private void RecursiveAddItemsToProcess(IStructureSecurity security, int currentDepth, int targetDepth,
            IList<IPublisher> itemsToProcess)
        {
            foreach (IStructureSecurity structureUserSec in security.StructureItem.ChildrenSecuritableStructureItems
                         .Select(item => item.Security))
            {
                if (targetDepth == currentDepth)
                    itemsToProcess.Add(structureUserSec);
                else
                {
                    RecursiveAddItemsToProcess(structureUserSec, currentDepth + 1, targetDepth, itemsToProcess);
                }
            }
        }

        /// <summary>
        /// Перезапись данных
        /// </summary>
        protected override void ExecuteOverride()
        {
            // Rights are recalculated only for an administrator; any other user gets a plain
            // Exception before anything is changed.
            if (!Registry.PropertiesModelRegistry.SecurityModelRegistry.SecurityManager.CurrentUser.IsAdministrator)
            {
                throw new Exception(ErrorResources.NsiAdminRightsRequired);
            }

            // Definition rights are recalculated first, and the per-reference hierarchies only
            // after that.
            Registry.PropertiesModelRegistry.DefinitionsSecurity.RecalculateAllRights();
            foreach (var standardReference in Registry.PropertiesModelRegistry.StandardReferencesPackageRegistry
                         .AllStandardReferencesCollection.Select(reference => reference.Security))
            {
                // Each call covers a reference's whole hierarchy, independently of the portion
                // returned by GetItemsToProcess.
                standardReference.RecalculateAllRightsWholeHierarchy();
            }
        }

        #endregion
        
    }
}
