using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Attributes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Registries;
using System;
using WrapperBusinessProcessDefinitions = Welletec.Polynom.Wrapper.Tickets.Extensions.Model.BusinessProcesses.BusinessProcessDefinitions;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс оболочки исходящего события бизнес процесса.
    /// При обращении к свойствам класса идет взаимодействие с соответствующим несериализованным неизменяемым экземпляром доменного объекта полномочий FinishEventDefinition.
    /// </summary>
    [GenerationOptions(GenerationOptions.ShouldBeGenerated)]
    internal class FinishEventDefinition : BusinessProcessItemDefinition, IFinishEventDefinition
    {
        /// <summary>
        /// Инициализирует экземпляр класса
        /// </summary>
        /// <param name="wrapperFinishEventDefinition">Оболочка-источник оболочки исходящего события бизнес процесса.</param>
        /// <param name="registry">Фабрика-реестр объектов.</param>
        /// <param name="subscriptionsManager">Менеджер управления подпиской</param>
        /// <param name="objectIdMapper">Маппер идентификаторов объектов</param>
        public FinishEventDefinition(WrapperBusinessProcessDefinitions.IFinishEventDefinition wrapperFinishEventDefinition, IFullMdmRegistry registry, ISubscriptionsManager subscriptionsManager, IObjectIdMapper objectIdMapper)
            : base(wrapperFinishEventDefinition, registry, subscriptionsManager, objectIdMapper)
        {
            // The wrapper must be stored before subscribing, since the subscription and identifier
            // below both read it through this property.
            WrapperFinishEventDefinition = wrapperFinishEventDefinition;

            // Subscribing here ties change notifications of the source wrapper to this object;
            // every getter below reads the source directly, so values are never cached.
            MainPropertySubscriber.SubscribeTo(WrapperFinishEventDefinition);
            // TryParse of an enum member's own name succeeds while that member exists; if the
            // parse fails, Identifier is left as set by the base constructor.
            if (Enum.TryParse(nameof(ObjectType.FinishEventDefinition), out ObjectType objectType))
                Identifier = new ApiObjectIdentifier(objectType, WrapperFinishEventDefinition.ObjectId);
        }

        /// <summary>
        /// Возвращает оболочку-источник оболочки исходящего события бизнес процесса.
        /// </summary>
        public WrapperBusinessProcessDefinitions.IFinishEventDefinition WrapperFinishEventDefinition { get; }

        /// <summary>
        /// Статус заявки, при котором возможно выполнесение исходящего события.
        /// </summary>
        public TicketStatus InputStatusValue => WrapperFinishEventDefinition.InputStatusValue.ToTicketStatus();

        /// <summary>
        /// Получить имя команды, использующей исходящее событие.
        /// </summary>
        public string InputCommandName => WrapperFinishEventDefinition.InputCommandName;

        /// <summary>
        /// Получить код иконки команды, использующей исходящее событие.
        /// </summary>
        public int InputCommandIconCode => WrapperFinishEventDefinition.InputCommandIconCode;

        /// <summary>
        /// Получить текст для создания заголовка входящего события.
        /// </summary>
        public string InputEventHeaderFoundation => WrapperFinishEventDefinition.InputEventHeaderFoundation;

        /// <summary>
        /// Получить заголовок для оповещения.
        /// </summary>
        public string InputNotificationHeader => WrapperFinishEventDefinition.InputNotificationHeader;
    }
}
