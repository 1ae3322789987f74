using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.Common.Extensions.Model.Members;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.EventLog;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using IConceptBase = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.IConcept;
using IConceptAppointerBase = Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IConceptAppointer;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Компонент
    /// </summary>
	[GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class TicketConceptAppointer : ApiObject, ITicketConceptAppointer
    {
        /// <summary>
        /// The three appointed-concept member fields and the sub-appointer field are never assigned
        /// here; every collection property below builds a fresh empty collection on each read
        /// instead.
        /// </summary>
        private ICollectionWrappingMember<IAppointedConcept> _allAppointedConceptsMember;

        private ICollectionWrappingMember<IAppointedConcept> _appointedConceptsMember;
        private ICollectionWrappingMember<IConcept> _conceptsMember;
        private ICollectionWrappingMember<IAppointedConcept> _effectiveAppointedConceptsMember;
        private ICollectionWrappingMember<IConceptAppointer> _subAppointersMember;

        public TicketConceptAppointer(IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper)
            : base(subscriptionsManager, objectIdMapper, registry)
        {
            // Every instance gets the same identifier with number 1, because this object wraps no
            // model component that could supply an id.
            Identifier = ApiObjectIdentifier.Create(1, ObjectType.TicketConceptAppointer);
        }

        /// <summary>
        /// Resolved from the registry on each read, not cached.
        /// </summary>
        private ConceptAppointerLogger ConceptAppointerLogger => Registry.EventLoggersSource.ConceptAppointerLogger;

        #region IApiObject Members

        #region Public Members

        /// <summary>
        /// Тип хранения
        /// </summary>
        public override ObjectStorageType WrapperStorageType => ObjectStorageType.Transient;


        /// <summary>
        /// Есть доступ на запись
        /// </summary>
        public override bool WrapperWriteAccess => false;

        #endregion

        #endregion

        #region ITicketConceptAppointer Members

        #region Public Members

        /// <summary>
        /// Добавить компонент
        /// </summary>
        /// <param name="concept">Концепт</param>
        /// <returns>Добавленный компонент</returns>
        public IAppointedConcept AddAppointedConcept(IConcept concept)
        {
            // Nothing is added; callers always get null and must handle it.
            return null;
        }

        /// <summary>
        /// Удалить компонент
        /// </summary>
        /// <param name="concept">Концепт</param>
        /// <returns>Был ли компонент найден</returns>
        public bool RemoveAppointedConcept(IConcept concept)
        {
            // Always reports that the concept was not found, since no concept is ever held.
            return false;
        }


        /// <summary>
        /// Удалить концепт и все (если есть) его собственные реализации
        /// </summary>
        /// <param name="concept">Концепт</param>
        /// <returns>Был ли концепт найден</returns>
        public bool RemoveConceptAndItsOwnRealizations(IConcept concept)
        {
            // Always false for the same reason: no concepts or realizations are held here.
            return false;
        }

        #endregion

        #endregion

        #region IConceptAppointer members

        #region Public members

        /// <summary> Назначенные концепты (кроме тех, которые переопределены) </summary>
        public IModelCollection<IAppointedConcept> AppointedConcepts => GetEmptyCollection<IAppointedConcept>();

        /// <summary> Все назначенные концепты </summary>
        public IModelCollection<IAppointedConcept> AllAppointedConcepts => GetEmptyCollection<IAppointedConcept>();

        /// <summary> Все эффективные концепты </summary>
        public IModelCollection<IAppointedConcept> EffectiveAppointedConcepts => GetEmptyCollection<IAppointedConcept>();

        /// <summary> Родительский компонент </summary>
        public IConceptAppointer SuperAppointer => null;

        /// <summary> Дочерние компоненты </summary>
        public IModelCollection<IConceptAppointer> SubAppointers => GetEmptyCollection<IConceptAppointer>();

        /// <summary> Считать концепт лучше более нового назначения </summary>
        public bool IsReverseOrder { get; set; }


        /// <summary>
        /// Концепты, которые назначены
        /// </summary>
        public IModelCollection<IConcept> Concepts =>
            (_conceptsMember ??= Registry.Factory.CreateCollectionMember<IConceptBase, IConcept>(
                GetEmptyCollection<IConceptBase>(), this)).Collection;

        /// <summary>
        /// Идентификатор объекта
        /// </summary>
        public Guid Id => Guid.Empty;


        /// <summary>
        /// Компонента типов концептов
        /// </summary>
        public IConceptAppointerBase WrapperConceptAppointer => null;

        #endregion

        #region Public methods

        /// <summary>
        /// Возращает назначенный концепт для запрошеного концепта
        /// </summary>
        public IAppointedConcept GetAppointedConcept(IConcept concept)
        {
            // Always null, because no concept is ever appointed here.
            return null;
        }

        /// <summary> Получить перекрытый концепт </summary>
        /// <param name="appointedConcept">Назначение концепта</param>
        public IOverlappedAppointedConcept GetOverlappedAppointedConcept(IAppointedConcept appointedConcept)
        {
            // Always null; there are no appointments to overlap.
            return null;
        }

        #endregion

        #region Private methods

        /// <summary> Получить признак отсутствия объекта </summary>
        public override bool WrapperIsAlive()
        {
            // Reports alive unconditionally, because there is no underlying component whose
            // lifetime could end.
            return true;
        }

        /// <summary> Пометить все производные объекты </summary>
        public override void WrapperSignAllDerived()
        {
        }


        /// <summary>
        /// Each call returns a new, separate empty collection bound to the subscriptions manager,
        /// so two reads of the same property never return the same instance.
        /// </summary>
        private IModelCollection<T> GetEmptyCollection<T>()
        {
            return new ModelCollection<T>(SubscriptionsManager);
        }

        #endregion

        #endregion
    }
}
