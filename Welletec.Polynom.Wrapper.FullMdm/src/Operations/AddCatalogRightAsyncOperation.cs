/*
 * Grants a security access subject a right on a catalog structure item and tracks progress over
 * that item's descendant securities. GetItemsToProcess gathers child securities level by level
 * from the root's structure item. The base class then removes repeats, subscribes to each item and
 * runs ExecuteOverride. ExecuteOverride adds the right inside an access-control log call, then
 * finds the matching wrapped right and exposes it as Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;
using Welletec.Polynom.Wrapper.Properties.Extensions;
using Welletec.Polynom.Wrapper.Security;
using IBaseCatalog = Welletec.Polynom.Wrapper.Common.Extensions.Model.Catalogization.IBaseCatalog;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class AddCatalogRightAsyncOperation : AsyncOperationWithProcessingItems<IStructureRight>
{
    /// <summary>
    /// Levels 0 through 4 below the root are gathered, where level 0 is the root's direct children.
    /// </summary>
    private const int DepthLimit = 5;
    private const int MaxItemCount = 100;
    private readonly ISecurityAccessSubject _securityAccessSubject;
    private readonly IStructureSecurity _structureSecurity;

    public AddCatalogRightAsyncOperation(IStructureSecurity structureSecurity,
        ISecurityAccessSubject securityAccessSubject, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.AddCatalogRightAsyncOperation, subscriptionsManager, objectIdMapper, registry)
    {
        _structureSecurity = structureSecurity;
        _securityAccessSubject = securityAccessSubject;
    }

    protected override IList<IPublisher> GetItemsToProcess()
    {
        var itemsToProcess = new List<IPublisher>();
        // Collection stops before the next level once the list holds more than MaxItemCount items or
        // DepthLimit levels are done, so a level already started can push the count well past
        // MaxItemCount.
        for (var depth = 0; (itemsToProcess.Count <= MaxItemCount) && (depth < DepthLimit); depth++)
        {
            // Each pass walks again from the root down to level depth, so pass 2 goes through
            // levels 0 and 1 only to reach and add level 2; earlier levels are not added again.
            RecursiveAddItemsToProcess(_structureSecurity.WrapperStructureSecurity, 0, depth, itemsToProcess);
        }

        return itemsToProcess;
    }

    private void RecursiveAddItemsToProcess(
        Properties.Extensions.Model.Catalogization.Security.IStructureSecurity security, int currentDepth,
        int targetDepth, IList<IPublisher> itemsToProcess)
    {
        // Children come from the structure item's securable children, each mapped to its security,
        // and each added security is cast to IPublisher, which throws if it does not implement it.
        foreach (var childSecurity in security.StructureItem.ChildrenSecuritableStructureItems.Select(item =>
                     item.Security))
        {
            if (targetDepth == currentDepth)
            {
                itemsToProcess.Add((IPublisher)childSecurity);
                continue;
            }

            RecursiveAddItemsToProcess(childSecurity, currentDepth + 1, targetDepth, itemsToProcess);
        }
    }

    protected override void ExecuteOverride()
    {
        var log = Registry.EventLoggersSource.AccessControlLogger;
        var structureRightStorable = default(Properties.Extensions.Model.Catalogization.Security.IStructureRightStorable);
        // The callback assigns the captured structureRightStorable, so the lookup below relies on
        // the logger having run it before returning.
        log.LogBaseCatalogRightAdding(() =>
        {
            structureRightStorable =
                _structureSecurity.WrapperStructureSecurity.AddRight(_securityAccessSubject
                    .WrapperSecurityAccessSubject);
        },
            (IBaseCatalog)_structureSecurity.WrapperStructureSecurity.StructureItem,
            (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)_securityAccessSubject.WrapperSecurityAccessSubject);

        // AddRight returns the stored right, while Result needs the wrapper entry in Rights whose
        // RealRight equals it; First throws if no entry matches.
        var structureRight = _structureSecurity.WrapperStructureSecurity.Rights.First(right =>
            Equals(right.RealRight, structureRightStorable));

        Result = Registry.Factory.CreateStructureRight(structureRight);
    }
}
