/*
 * Grants a security access subject a right on a reference and tracks progress over the reference's
 * child catalog securities and their descendants. GetItemsToProcess collects the direct child
 * catalog securities and then, pass by pass, deeper levels under each of them. The base class
 * removes repeats, subscribes to each item and then calls ExecuteOverride. ExecuteOverride adds
 * the right through the reference security logger and wraps the returned right as Result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Operations.Exceptions;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class AddReferenceRightAsyncOperation : AsyncOperationWithProcessingItems<IReferenceRight>
{
    /// <summary>
    /// Besides the direct children, up to four levels below each child are gathered.
    /// </summary>
    private const int DepthLimit = 4;
    private const int MaxItemCount = 100;
    private readonly IReferenceSecurity _referenceSecurity;
    private readonly ISecurityAccessSubject _securityAccessSubject;

    public AddReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity,
        ISecurityAccessSubject securityAccessSubject, ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper, IFullMdmRegistry registry)
        : base(ObjectType.AddReferenceRightAsyncOperation, subscriptionsManager, objectIdMapper, registry)
    {
        _referenceSecurity = referenceSecurity;
        _securityAccessSubject = securityAccessSubject;
    }

    protected override IList<IPublisher> GetItemsToProcess()
    {
        var itemsToProcess = new List<IPublisher>();
        var depth = 0;
        // These direct children are added again on every pass below, so the list holds repeats
        // that InitOperation's Distinct drops; only distinct items count toward Max.
        foreach (var item in _referenceSecurity.WrapperReferenceSecurity.ChildrenCatalogSecurities)
        {
            itemsToProcess.Add((IPublisher)item);
        }

        // Stops before the next pass once more than MaxItemCount items are collected or DepthLimit
        // passes are done; the up-front children count toward that limit.
        for (; (itemsToProcess.Count <= MaxItemCount) && (depth < DepthLimit); depth++)
        {
            foreach (var item in _referenceSecurity.WrapperReferenceSecurity.ChildrenCatalogSecurities)
            {
                itemsToProcess.Add((IPublisher)item);
                // Pass depth adds the securities depth+1 levels below the child, so pass 0 adds
                // the child's own children and pass 3 adds the level four below it.
                RecursiveAddItemsToProcess(item, 0, depth, itemsToProcess);
            }
        }

        return itemsToProcess;
    }

    private void RecursiveAddItemsToProcess(
        Properties.Extensions.Model.Catalogization.Security.IStructureSecurity security, int currentDepth,
        int targetDepth, IList<IPublisher> itemsToProcess)
    {
        foreach (var childSecurity in security.ChildrenSecurities)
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
        var log = Registry.EventLoggersSource.ReferenceSecurityLogger;
        // The role is cast once and used both to add the right and for the log entry.
        var wrapperRole = (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)_securityAccessSubject.WrapperSecurityAccessSubject;
        var referenceRight = default(Properties.Extensions.Model.Catalogization.Security.IReferenceRight);
        log.LogReferenceAdminAdding(() =>
            {
                referenceRight = _referenceSecurity.WrapperReferenceSecurity.AddRight(wrapperRole);
            },
            _referenceSecurity.Reference.WrapperReference,
            wrapperRole);
        // Unlike the catalog operation, AddRight's return value is wrapped directly, with no
        // lookup in a Rights list.
        Result = Registry.Factory.CreateReferenceRight(referenceRight);
    }
}
