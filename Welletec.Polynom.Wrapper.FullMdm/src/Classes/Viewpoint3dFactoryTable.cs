/*
 * Adapts a 3D viewpoint factory table from the properties model for the FullMdm layer. The
 * constructor passes the wrapped table and services to the base class, keeps a typed reference,
 * subscribes to the table's property changes at low priority, and builds an identifier from the
 * object type and the wrapped table's id.
 */
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using ElementFactories = Welletec.Polynom.Wrapper.Properties.Extensions.Model.ElementFactories;
using System;
using System.Runtime.CompilerServices;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
  [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
  internal class Viewpoint3dFactoryTable : ViewpointFactoryTable, IViewpoint3dFactoryTable
  {

    public ElementFactories.IViewpoint3dFactoryTable WrapperViewpointFactoryTable { get; }

    public Viewpoint3dFactoryTable(ElementFactories.IViewpoint3dFactoryTable wrapperViewpointFactoryTable,
      IFullMdmRegistry registry,
      ISubscriptionsManager subscriptionsManager,
      IObjectIdMapper objectIdMapper)
    : base(wrapperViewpointFactoryTable, registry, subscriptionsManager, objectIdMapper)
    {
      WrapperViewpointFactoryTable = wrapperViewpointFactoryTable;

      MainPropertySubscriber.SubscribeTo(WrapperViewpointFactoryTable, new SubscriptionInfo(SubscriptionPriority.Low));

      // Identifier is set only when the name parses to an ObjectType member; otherwise this
      // constructor leaves it unchanged.
      if (Enum.TryParse("Viewpoint3dFactoryTable", out ObjectType type))
      {
        Identifier = new ApiObjectIdentifier(type, WrapperViewpointFactoryTable.ObjectId);
      }
    }
  }
}
