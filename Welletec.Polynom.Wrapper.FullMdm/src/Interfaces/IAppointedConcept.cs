using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Связь назначения понятия, указывающая, что некоторый объект назначает элемент справочника понятий.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    public interface IAppointedConcept : IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Позиция.<br/>
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        int Position { get; set; }

        /// <summary>
        /// Признак обязательности назначения.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsMandatory { get; set; }

        /// <summary>
        /// Признак наследования назначения.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsInheritable { get; set; }

        /// <summary>
        /// Признак блокировки действия данного назначения для назначителя.
        /// </summary>
        [MetaMemberType(MemberTypes.DerivedAttribute)]
        bool IsDisabled { get; set; }

        /// <summary>
        /// Признак того, что данное назначение является предопределенным.
        /// </summary>
        [MetaMemberType(MemberTypes.Attribute)]
        bool IsPredefined { get; }

        /// <summary>
        /// Назначенное понятие.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IConcept Concept { get; }

        /// <summary>
        /// Назначитель понятия.
        /// </summary>
        [MetaMemberType(MemberTypes.Role)]
        IConceptAppointer ConceptAppointer { get; }

        /// <summary>
        /// Обертка над объектом-приложением.
        /// </summary>
        Welletec.Polynom.Wrapper.Properties.Extensions.Model.Concepts.Appointing.IAppointedConcept WrapperAppointedConcept { get; }

        /// <summary>
        /// Получает назначение понятия, перекрытое для указанного назначителя.
        /// </summary>
        /// <param name="conceptAppointer">Назначитель понятия.</param>
        ///<returns>Перекрытое назначение понятия.</returns>
        IOverlappedAppointedConcept GetOverlappedAppointedConcept(IConceptAppointer conceptAppointer);
    }
}
