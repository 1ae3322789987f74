/*
 * Removes one security access subject's right from a reference security, and first collects the
 * publishers this operation tracks as its items to process. GetItemsToProcess gathers the
 * reference's child catalog securities and the first entry of four model registries. It then adds
 * descendant securities pass by pass, one level deeper each time, within the bounds of DepthLimit
 * and MaxItemCount. RecursiveAddItemsToProcess does the level walk for a single pass.
 * ExecuteOverride hands the removal to the reference security logger as a delegate, together with
 * the reference and the subject as a role.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;

namespace Welletec.Polynom.Wrapper.FullMdm.Operations;

public class RemoveReferenceRightAsyncOperation :
    AsyncOperationWithProcessingItems<IReferenceRight>
{
    /// <summary>
    /// Number of passes in GetItemsToProcess; pass n adds the securities n+1 levels below each
    /// child catalog security.
    /// </summary>
    private const int DepthLimit = 5;
    private const int MaxItemCount = 100;

    private readonly IReferenceSecurity _referenceSecurity;
    private readonly ISecurityAccessSubject _securityAccessSubject;

    public RemoveReferenceRightAsyncOperation(IReferenceSecurity referenceSecurity,
        ISecurityAccessSubject securityAccessSubject,
        ISubscriptionsManager subscriptionsManager,
        IObjectIdMapper objectIdMapper,
        IFullMdmRegistry registry) : base(
        ObjectType.RemoveReferenceRightAsyncOperation,
        subscriptionsManager, objectIdMapper, registry)
    {
        _referenceSecurity = referenceSecurity;
        _securityAccessSubject = securityAccessSubject;
    }

    protected override IList<IPublisher> GetItemsToProcess()
    {
        var itemsToProcess = new List<IPublisher>();

        var depth = 0;

        // Seeds the list with the direct child catalog securities; each pass of the loop below
        // adds them again, so they can appear more than once in the result.
        foreach (var childrenCatalogSecurity in _referenceSecurity.WrapperReferenceSecurity
                     .ChildrenCatalogSecurities)
        {
            itemsToProcess.Add(childrenCatalogSecurity);
        }

        var modelRegistry = Registry.PropertiesModelRegistry;

        // From each of the four model registries only the first entry goes in, and only if the
        // registry is non-empty, since FirstOrDefault returns null for an empty sequence.
        var concept = modelRegistry.ConceptsPackageRegistry.AllConcepts.FirstOrDefault();
        if (concept != null)
        {
            itemsToProcess.Add(concept);
        }

        var linkDefinition = modelRegistry.LinksPackageRegistry.AllLinkDefinitions.FirstOrDefault();
        if (linkDefinition != null)
        {
            itemsToProcess.Add(linkDefinition);
        }

        var propertyDefinition =
            modelRegistry.PropertyDefinitionsPackageRegistry.AllPropertyDefinitions
                .FirstOrDefault();
        if (propertyDefinition != null)
        {
            itemsToProcess.Add(propertyDefinition);
        }

        var measureUnit = modelRegistry.MeasurementsModelRegistry.AllMeasureEntities
            .FirstOrDefault();
        if (measureUnit != null)
        {
            itemsToProcess.Add(measureUnit);
        }

        // Stops after DepthLimit passes (levels 0 to 4), or sooner once the list holds more than
        // MaxItemCount items. The count is only checked between passes, so one pass can push it past
        // MaxItemCount.
        while (
            itemsToProcess.Count <= MaxItemCount && depth < DepthLimit)
        {
            foreach (var childrenCatalogSecurity in _referenceSecurity.WrapperReferenceSecurity
                         .ChildrenCatalogSecurities)
            {
                itemsToProcess.Add(childrenCatalogSecurity);
                // Passing 0 and depth walks exactly depth+1 levels down from this child: pass 0
                // adds its children, pass 2 its great-grandchildren.
                RecursiveAddItemsToProcess(childrenCatalogSecurity, 0, depth, itemsToProcess);
            }

            depth++;
        }

        return itemsToProcess;
    }
    
    /// <summary>
    /// Adds the securities that sit targetDepth - currentDepth + 1 levels below security, recursing
    /// one level per call; for example, currentDepth 0 and targetDepth 1 recurse into each child
    /// and add that child's children, the grandchildren. A security with no ChildrenSecurities adds
    /// nothing.
    /// </summary>
    private void RecursiveAddItemsToProcess(Properties.Extensions.Model.Catalogization.Security.IStructureSecurity security,
        int currentDepth,
        int targetDepth,
        IList<IPublisher> itemsToProcess)
    {
        foreach (var childrenSecurity in security.ChildrenSecurities)
        {
            if (targetDepth == currentDepth)
            {
                itemsToProcess.Add(childrenSecurity);
            }
            else
            {
                RecursiveAddItemsToProcess(childrenSecurity, currentDepth + 1, targetDepth, itemsToProcess);
            }
        }
    }

    protected override void ExecuteOverride()
    {
        // The removal runs inside a delegate passed to LogReferenceAdminRemoving along with the
        // reference and the subject; the explicit cast to IRole throws InvalidCastException if the
        // wrapper subject is not a role.
        Registry.EventLoggersSource.ReferenceSecurityLogger.LogReferenceAdminRemoving(
            () =>
            {
                _referenceSecurity.WrapperReferenceSecurity.RemoveRight(_securityAccessSubject
                    .WrapperSecurityAccessSubject);
            }, _referenceSecurity.Reference.WrapperReference,
            (Welletec.Polynom.Wrapper.Security.Extensions.Model.IRole)_securityAccessSubject.WrapperSecurityAccessSubject);
    }
}
