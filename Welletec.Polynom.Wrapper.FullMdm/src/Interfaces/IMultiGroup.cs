/*
 * Declares the API contract for a multi-group. It is a group that also takes on many capability
 * interfaces, among them security, naming, description, icons, table settings and formula or
 * concept appointing. It exposes a model collection of multi-cataloged items and can remove one of
 * them. Each implementation also hands out the matching object from the wrapper-layer
 * Catalogization namespace through WrapperMultiGroup, so callers can step from this API surface
 * down to that layer.
 */
using System.ComponentModel;

using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    [Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.GenerationOptions.ShouldBeGenerated)]
    public interface IMultiGroup : IBaseGroup, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ILocateableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IApiEntity, System.ComponentModel.INotifyPropertyChanged, Welletec.Polynom.Common.Subscriptions.IPublisher, Welletec.Polynom.Common.Subscriptions.ISubscriptionMember, Welletec.Polynom.Engine.Common.Interfaces.IIdentificable, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveChangeableName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveName, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveDescription, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IReferenceEntry, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IConceptAppointer, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IDeleteableApiObject, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IGroupWithSecurity, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithSecurity, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFormulaAppointer, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureItemWithTableSettings, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveClassId, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IAbleToHaveIcon
    {
        /// <summary>
        /// Read-only property, so callers cannot replace the collection itself; the only membership
        /// change this interface offers is RemoveMultiCatalogedItem.
        /// </summary>
        Welletec.Polynom.Wrapper.Common.Extensions.Model.IModelCollection<IMultiCatalogedItem> MultiCatalogedItems
        {
            get;
        }

        /// <summary>
        /// Fully qualified because, inside this namespace, the simple name IMultiGroup would bind
        /// to this interface itself and not to the wrapper-layer type of the same name brought in
        /// by the using directive.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Catalogization.IMultiGroup WrapperMultiGroup { get; }

        /// <summary>
        /// Returns bool, so the caller learns whether the item was removed; the Unsafe tag in the
        /// operation metadata sets it apart from the read-only members above.
        /// </summary>
        [Welletec.Polynom.Wrapper.FullMdm.Attributes.MetaOperationOptions(Welletec.Polynom.Wrapper.FullMdm.Attributes.OperationOptions.Unsafe)]
        bool RemoveMultiCatalogedItem(Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMultiCatalogedItem multiCatalogedItem);
    }
}
