using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    ///<summary>
    /// Класс для представления VGM-объектов. Любые объекты, наследуемые от ВГМ-объекта. Например, "группа материалов".
    ///</summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal abstract class BaseCatalog : ApiObject, IBaseCatalog, ILocateableApiObject, IAbleToHaveId, IAbleToHaveName
    {
        /// <summary> 
        /// Конструктор.
        /// </summary>
        public BaseCatalog(Common.Extensions.Model.Catalogization.IBaseCatalog wrapperBaseCatalog, Registries.IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            WrapperBaseCatalog = wrapperBaseCatalog;
            MainPropertySubscriber.SubscribeTo(WrapperBaseCatalog);
            if (Enum.TryParse("BaseCatalog", out Enums.ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperBaseCatalog.ObjectId);
            }
        }

        protected EventLog.IBaseCatalogLogger Logger;

        /// <summary>
        /// Gets ObjectStorageType
        /// </summary>
        public override Enums.ObjectStorageType WrapperStorageType => WrapperBaseCatalog.StorageType.ToObjectStorageType();

        /// <summary>
        /// Gets WriteAccess
        /// </summary>
        public override bool WrapperWriteAccess => WrapperBaseCatalog.WriteAccess;

        /// <summary>
        /// Gets or sets the IBaseCatalog Name
        /// </summary>
        public string Name
        {
            get => WrapperBaseCatalog.Name;
            set
            {
                var oldValue = Name;
                var newValue = value;
                if (oldValue != newValue)
                {
                    if (Logger != null)
                    {
                        Logger.LogPropertyEditing((catalog, _, newValue) => { ((Common.Extensions.Model.Presentation.IAbleToHaveChangeableName)catalog).Name = newValue; }, WrapperBaseCatalog, StringResources.Name, oldValue, newValue);
                    }
                    else
                    {
                        ((Common.Extensions.Model.Presentation.IAbleToHaveChangeableName)WrapperBaseCatalog).Name = value;
                    }
                }
            }
        }


        /// <summary>
        /// Gets the default location of this object in the tree.
        /// </summary>
        public string GetDefaultLocation()
        {
            return WrapperLocateableApiObject.LocationableObjectInfo.DefaultLocation.ToString(new Common.Extensions.Model.VirtualTreeView.CoreObjectInfoResolver(Registry.PropertiesModelRegistry));
        }

        /// <summary>
        /// Gets Id
        /// </summary>
        public Guid Id => WrapperBaseCatalog.Id;


        public Common.Extensions.Model.Catalogization.IBaseCatalog WrapperBaseCatalog { get; }

        public Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject WrapperLocateableApiObject => (Common.Extensions.Model.BOSimpleProvider.ILocateableApiObject)WrapperBaseCatalog;

        public Common.Extensions.Model.Presentation.IAbleToHaveName WrapperAbleToHaveName => WrapperBaseCatalog;

        public override bool WrapperIsAlive()
        {
            return WrapperBaseCatalog?.IsAlive ?? false;
        }

        public override void WrapperSignAllDerived()
        {
            base.WrapperSignAllDerived();
            WrapperBaseCatalog?.SignAllDerived();
        }

    }
}
