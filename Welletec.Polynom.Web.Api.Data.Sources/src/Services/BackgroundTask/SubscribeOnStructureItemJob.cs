/*
 * Finds a structure item by id in the session and attaches event handlers that forward its changes
 * to the events hub as progress text. If the lookup returns null, the job sets status Error and
 * reports a not-found message. Otherwise the object's concrete kind decides which child
 * collections are watched, and the first matching kind wins. Every handler sends a short message
 * tagged with the object id and its numeric type. The handlers stay attached after JobAction
 * returns, so they keep reporting for as long as the object raises events.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.BackgroundTask;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Core.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Extensions;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;
using Welletec.Polynom.Web.Localization.Resources;
using Welletec.Polynom.Web.Log;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace Welletec.Polynom.Web.Api.Data.Sources.Services.BackgroundTask;

public class SubscribeOnStructureItemJob : Job
{
    private IIdentifiableObject StructureItemId { get; }
    private readonly ISession _session;
    private IPolynomApiEventsHub PolynomApiEventsHub { get; }

    public SubscribeOnStructureItemJob(ISession session, IIdentifiableObject structureItemId, IPolynomApiEventsHub polynomApiEventsHub)
    {
        _session = session;
        StructureItemId = structureItemId;
        PolynomApiEventsHub = polynomApiEventsHub;
    }

    protected override void JobAction(CancellationToken cancellationToken)
    {
        // Status is set to InProgress first. Only the not-found path moves it to Error, so
        // successful subscriptions, and objects of no listed kind, leave it at InProgress.
        BackgroundTaskStatus = BackgroundTaskStatus.InProgress;

        // The identifier is converted to the API form before lookup.
        var foundObject = _session.Objects.Get(StructureItemId.ToApiIdentifier());
        if (foundObject is null)
        {
            BackgroundTaskStatus = BackgroundTaskStatus.Error;
            PolynomApiEventsHub.BackgroundTaskProgress(ErrorStrings.StructureItemNotFound);
            return;
        }

        // References are checked first. Only their catalog collection is watched.
        var currentItem = foundObject as IReference;
        if (currentItem != null)
        {
            currentItem.PropertyChanged += OnStructureItem;
            currentItem.Deleted += OnObjectDeleted;
            currentItem.Catalogs.CollectionChanged += OnCollectionChanged;
            return;
        }

        // The checks run in this fixed order. An object matching several interfaces is subscribed
        // only under the first one, and an object matching none gets no handlers.
        if (foundObject is IGroup groupItem)
        {
            groupItem.PropertyChanged += OnStructureItem;
            groupItem.Deleted += OnObjectDeleted;
            groupItem.Elements.CollectionChanged += OnCollectionChanged;
            groupItem.Groups.CollectionChanged += OnCollectionChanged;
            return;
        }

        if (foundObject is ICatalog catalog)
        {
            catalog.PropertyChanged += OnStructureItem;
            catalog.Deleted += OnObjectDeleted;
            catalog.Groups.CollectionChanged += OnCollectionChanged;
            return;
        }

        if (foundObject is IDocumentGroup documentGroup)
        {
            documentGroup.PropertyChanged += OnStructureItem;
            documentGroup.Deleted += OnObjectDeleted;
            documentGroup.Documents.CollectionChanged += OnCollectionChanged;
            documentGroup.DocumentGroups.CollectionChanged += OnCollectionChanged;
            return;
        }

        if (foundObject is IDocumentCatalog documentCatalog)
        {
            documentCatalog.PropertyChanged += OnStructureItem;
            documentCatalog.Deleted += OnObjectDeleted;
            documentCatalog.DocumentGroups.CollectionChanged += OnCollectionChanged;
            return;
        }

        if (foundObject is IViewpointGroup viewpointGroup)
        {
            viewpointGroup.PropertyChanged += OnStructureItem;
            viewpointGroup.Deleted += OnObjectDeleted;
            viewpointGroup.Viewpoints.CollectionChanged += OnCollectionChanged;
            viewpointGroup.ViewpointGroups.CollectionChanged += OnCollectionChanged;
            return;
        }

        if (foundObject is IViewpointCatalog viewpointCatalog)
        {
            viewpointCatalog.PropertyChanged += OnStructureItem;
            viewpointCatalog.Deleted += OnObjectDeleted;
            viewpointCatalog.ViewpointGroups.CollectionChanged += OnCollectionChanged;
            return;
        }

        // The local functions capture foundObject, so each message names the object that was
        // subscribed. For example, id 42 with type value 3 gives "[42:3]".
        void OnCollectionChanged(object _, NotifyCollectionChangedEventArgs _1)
        {
            PolynomApiEventsHub.BackgroundTaskProgress($"CollectionChanged in [{foundObject.ObjectId}:{(int)foundObject.ObjectType}]");
        }

        void OnStructureItem(object _, PropertyChangedEventArgs propertyChangedEvent)
        {
            // Only changes to Name are reported. Any other property change is ignored.
            if (propertyChangedEvent.PropertyName != nameof(IAbleToHaveName.Name))
                return;
            PolynomApiEventsHub.BackgroundTaskProgress($"NameChanged in [{foundObject.ObjectId}:{(int)foundObject.ObjectType}]");
        }

        void OnObjectDeleted(object _, EventArgs _1)
        {
            PolynomApiEventsHub.BackgroundTaskProgress($"ObjectDeleted [{foundObject.ObjectId}:{(int)foundObject.ObjectType}]");
        }
    }

    /// <summary>
    /// Nothing is released here, and the handlers attached in JobAction are not removed.
    /// </summary>
    public override void Dispose()
    {
    }
}
