/*
 * Wraps a search-model comparing condition for an element, built on the ComparingCondition API
 * class. The constructor hands the same wrapped object to the base constructor, then stores it
 * under its own type, subscribes MainPropertySubscriber to it again and recomputes Identifier with
 * this type's name. The identifier therefore reflects the element-specific object type whenever
 * that name parses. Storage type, write access, liveness and derived-member signing are all
 * answered from this typed reference.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using ModelPresentation = Welletec.Polynom.Wrapper.Common.Extensions.Model.Presentation;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using Welletec.Polynom.Wrapper.FullMdm.Resources;
using ModelSearch = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Search;
using Welletec.Polynom.Common.Subscriptions;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Условие сравнения объекта.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class ComparingConditionForElement : ComparingCondition, IComparingConditionForElement
    {
        #region .ctor

        /// <summary>
        /// Конструктор класса <see cref="ComparingConditionForElement"/>. 
        /// </summary>
        /// <param name="wrapperComparingConditionForElement"> Экземпляр <see cref="IComparingConditionForElement"/>, на основе которого
        /// создается данный экземпляр <see cref="ComparingConditionForElement"/>. </param> 
        /// <param name="registry"> Экземпляр <see cref="IFullMdmRegistry"/>. </param> 
        /// <param name="subscriptionsManager"> Менеджер подписок. </param> 
        /// <param name="objectIdMapper"> Маппер идентификаторов объектов. </param> 
        public ComparingConditionForElement(ModelSearch.IComparingConditionForElement wrapperComparingConditionForElement, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperComparingConditionForElement, registry, subscriptionsManager, objectIdMapper)
        {
            // Assigned after the base constructor has already run with the same object; the
            // subscription and identifier steps below read this property.
            WrapperComparingConditionForElement = wrapperComparingConditionForElement;

            MainPropertySubscriber.SubscribeTo((IPublisher)WrapperComparingConditionForElement, new SubscriptionInfo(SubscriptionPriority.Highest), SubscriptionMode.Default);

            // Replaces the Identifier left by the base constructor only when ObjectType has a
            // member with this name; otherwise the base value stays.
            if (Enum.TryParse("ComparingConditionForElement", out ObjectType objectType))
            {
                Identifier = new ApiObjectIdentifier(objectType, WrapperComparingConditionForElement.ObjectId);
            }
        }

        #endregion

        #region Implementation of ApiObject

        /// <inheritdoc/>
        public override ObjectStorageType WrapperStorageType => EnumConverter.ToObjectStorageType(((IStoreable)WrapperComparingConditionForElement).StorageType);

        /// <inheritdoc/>
        public override bool WrapperWriteAccess => ((IStoreable)WrapperComparingConditionForElement).WriteAccess;

        #endregion

        #region Wrapped object

        /// <summary>
        /// Враппер <see cref="IComparingConditionForElement"/>.
        /// </summary>
        public ModelSearch.IComparingConditionForElement WrapperComparingConditionForElement { get; }

        #endregion

        #region Support of inheritance

        /// <inheritdoc/>
        public ModelSearch.IComparingCondition WrapperComparingCondition => WrapperComparingConditionForElement;

        /// <inheritdoc/>
        public ModelPresentation.IAbleToHaveName WrapperAbleToHaveName => (ModelPresentation.IAbleToHaveName)WrapperComparingConditionForElement;

        #endregion

        #region Wrapping operation

        /// <inheritdoc/>
        public override bool WrapperIsAlive() => ((IAbleToDie)WrapperComparingConditionForElement)?.IsAlive ?? false;
        
        /// <inheritdoc/>
        public override void WrapperSignAllDerived()
        {
            // The base implementation runs first, then SignAllDerived on the wrapped element
            // condition; a null wrapped object skips the model call.
            base.WrapperSignAllDerived();
            ((IModelObject)WrapperComparingConditionForElement)?.SignAllDerived();
        }

        #endregion
    }
}
