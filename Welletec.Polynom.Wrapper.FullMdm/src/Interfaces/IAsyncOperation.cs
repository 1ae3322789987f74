using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.FullMdm.Classes;
using Welletec.Polynom.Wrapper.FullMdm.Enums;

namespace Welletec.Polynom.Wrapper.FullMdm.Interfaces
{
    /// <summary>
    /// Асинхронная операция.<br/>
    /// </summary>
    public interface IAsyncOperation :
        IApiObject, IApiEntity, ISubscriptionMember, IPublisher, IIdentificable
    {
        /// <summary>
        /// Идентификатор асинхронной операции.
        /// </summary>
        ApiObjectIdentifier Id { get; }

        /// <summary>
        /// Состояние асинхронной операции.
        /// </summary>
        AsyncOperationState OperationState { get; }

        /// <summary>
        /// Выполняется ли операция в данный момент.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Завершена ли операция.
        /// </summary>
        bool IsDone { get; }

        /// <summary>
        /// Проценты выполнения операции.
        /// </summary>
        int Percent { get; }

        /// <summary>
        /// Текущее значение хода выполнения операции.
        /// </summary>
        int Current { get; set; }

        /// <summary>
        /// Прервана ли операция.
        /// </summary>
        bool Aborted { get; }

        /// <summary>
        /// Событие, возникающее при изменении процента выполнения операции.
        /// </summary>
        event Action PercentChanged;

        /// <summary>
        /// Событие переключения.
        /// </summary>
        event Action SwitchChanged;

        /// <summary>
        /// Выполняет переключение.
        /// </summary>
        void OnSwitch();

        /// <summary>
        /// Событие изменения подписки.
        /// </summary>
        event Action<IPublisher> SubscribeToChanged;

        /// <summary>
        /// Событие отписки от событий.
        /// </summary>
        event Action UnsubscribeEventsChanged;

        /// <summary>
        /// Событие изменения результата операции.
        /// </summary>
        event Action ResultChanged;
        event EventHandler Finish;

        /// <summary>
        /// Запускает асинхронную операцию.
        /// </summary>
        void Start();

        /// <summary>
        /// Прерывает асинхронную операцию.
        /// </summary>
        void Abort();

        /// <summary>
        /// Вызывает исключение, если была ошибка во время выполнения.
        /// </summary>
        void RethrowException();

        /// <summary>
        /// Ожидает завершения.
        /// </summary>
        void Wait();

        /// <summary>
        /// Запускает операцию синхронно.
        /// </summary>
        void Execute();
    }
}
