/*
 * Represents a catalog of property definitions that owns top-level property-definition groups. New
 * groups are created with CreatePropDefGroup. The catalog is also an IPropDefGroupOwner, so it is
 * a valid destination for IPropDefGroup.MoveTo.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IPropDefCatalog : Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseCatalog, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILocateableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroupOwner, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBaseGroupOwner
    {
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.PropertyDefinitions.IPropDefCatalog WrapperPropDefCatalog { get; }

        /// <summary>
        /// Only name is required; id is a nullable Guid defaulting to null, and storageType
        /// defaults to ObjectStorageType.Persistent. Example: CreatePropDefGroup("Dimensions") uses
        /// both defaults.
        /// </summary>
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropDefGroup CreatePropDefGroup(string name, System.Guid? id = null, Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType storageType = Welletec.Polynom.Wrapper.FullMdm.Enums.ObjectStorageType.Persistent);
    }
}
