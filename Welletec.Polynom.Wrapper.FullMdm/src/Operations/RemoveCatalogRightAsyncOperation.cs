/*
 * Removes one access subject's right from a catalog structure security, with the descendant
 * structure securities gathered as items to process. GetItemsToProcess walks the children of the
 * given structure security one depth level per pass, up to depth 4 or until the list holds more
 * than MaxItemCount entries. The starting security itself is not in that list, because depth 0 is
 * its direct children. ExecuteOverride removes the right on the starting security inside the
 * access-control logger's catalog-right-removing call. The base class
 * AsyncOperationWithProcessingItems is what ties the item list to the execution.
 */
using System.Collections.Generic;
using System.Linq;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using IStructureSecurity = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.Security.IStructureSecurity;
using ISecurityAccessSubject = Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISecurityAccessSubject;
using IRole = Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole;
using IBaseCatalog = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;
using IStructureRight = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureRight;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations
{
    /// <summary>
    /// Удаление прав на справочник рекурсивно
    /// </summary>
    public class RemoveCatalogRightAsyncOperation : AsyncOperationWithProcessingItems<IStructureRight>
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

        /// <summary>
        /// Subject whose right is removed; its wrapped subject is cast to IRole for logging.
        /// </summary>
        private readonly ISecurityAccessSubject _securityAccessSubject;
        /// <summary>
        /// Structure security the right is removed from; its wrapped structure item is cast to
        /// IBaseCatalog for logging.
        /// </summary>
        private readonly Interfaces.IStructureSecurity _structureSecurity;

        #endregion

        #region Constructors

        /// <summary>
        /// Инициализация экземпляра класса <see cref="RemoveCatalogRightAsyncOperation"/>
        /// </summary>
        /// <param name="structureSecurity">Права на справочник</param>
        /// <param name="securityAccessSubject">Субъект доступа</param>
        /// <param name="subscriptionsManager">менеджер подписок</param>
        /// <param name="objectIdMapper">Маппер идентификаторов</param>
        /// <param name="registry">Мини логическая модель</param>
        public RemoveCatalogRightAsyncOperation(Interfaces.IStructureSecurity structureSecurity, ISecurityAccessSubject securityAccessSubject, ISubscriptionsManager subscriptionsManager, 
            IObjectIdMapper objectIdMapper, IFullMdmRegistry registry) : 
            base(ObjectType.RemoveCatalogRightAsyncOperation, subscriptionsManager, objectIdMapper, registry)
        {
            _structureSecurity = structureSecurity;
            _securityAccessSubject = securityAccessSubject;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Получить рекурсивные группы структуры для удаления прав
        /// </summary>
        protected override IList<IPublisher> GetItemsToProcess()
        {
            //Заполняем список условно порциями
            List<IPublisher> result = new List<IPublisher>();
            // Adds one depth level per pass, re-walking from the starting security each time, and
            // checks the size only between passes. For example, 60 direct children and then 80
            // grandchildren give 60 after pass 0 and 140 after pass 1, so collection stops at 140.
            for (int depthCount = 0; result.Count <= MaxItemCount; depthCount++)
            {
                //ограничение цикла на максимальную глубину подсчета для произвольной библиотеки
                if (depthCount >= DepthLimit)
                    break;

                // Always starts from the operation's own security at depth 0, so depth 0 yields
                // its direct children.
                RecursiveAddItemsToProcess(_structureSecurity.WrapperStructureSecurity, 0, depthCount, result);
            }

            return result;
        }
        
        /// <summary>
        /// Adds the child structure securities found at the target depth and recurses into
        /// shallower ones; a leaf contributes nothing to deeper passes.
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
            // The removal runs as a callback so that the access-control logger wraps it.
            Registry.EventLoggersSource.AccessControlLogger.LogBaseCatalogRightRemoving(() =>
            {
                // Only the starting security is changed here; the explicit casts in the logger
                // arguments throw InvalidCastException if the item is not an IBaseCatalog or the
                // subject is not an IRole.
                _structureSecurity.WrapperStructureSecurity.RemoveRight(_securityAccessSubject.WrapperSecurityAccessSubject);
            }, (IBaseCatalog)_structureSecurity.WrapperStructureSecurity.StructureItem, (IRole)_securityAccessSubject.WrapperSecurityAccessSubject);
        }

        #endregion
    }
}
