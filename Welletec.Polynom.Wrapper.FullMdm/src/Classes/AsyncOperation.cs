using System;
using Welletec.Polynom.Common.Subscriptions;
using Welletec.Polynom.Wrapper.FullMdm.Enums;
using Welletec.Polynom.Wrapper.FullMdm.Helpers;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Wrapper.FullMdm.Classes
{
    /// <summary>
    /// Класс асинхронной операции.
    /// </summary>
    public abstract partial class AsyncOperation<T> : ApiObject, IAsyncOperation<T> 
        where T : class, IApiObject
    {
        private DateTime _lastSwitchTime = DateTime.UtcNow;
        private int _current;
        private T _result;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="objectType">type.</param>
        /// <param name="subscriptionsManager">manager.</param>
        /// <param name="objectIdMapper">mapper.</param>
        /// <param name="registry">registry.</param>
        protected AsyncOperation(
            Enums.ObjectType objectType,
            ISubscriptionsManager subscriptionsManager,
            IObjectIdMapper objectIdMapper,
            Registries.IFullMdmRegistry registry) : 
            base(subscriptionsManager, objectIdMapper, registry)
        {
            // The id comes from the shared generator keyed by object type, not from a wrapped
            // model object, because an operation has no underlying model object.
            Id = new ApiObjectIdentifier(objectType, registry.PropertiesModelRegistry.CommonModelRegistry.ObjectIdGenerator.GetNextObjectId((int)objectType));
            // Registration happens in the base constructor, before any derived constructor body
            // runs, so the manager can see the operation before it is fully initialised.
            Registry.OperationManager.AddOperation(this);
        }

        /// <summary>
        /// Возникает, когда произошло переключение между этапами расчета.
        /// </summary>
        public event Action SwitchChanged;

        /// <summary>
        /// Возникает, когда процент выполнения расчета изменился.
        /// </summary>
        public event Action PercentChanged;

        /// <summary>
        /// Возникает, когда подписка на операцию изменилась.
        /// </summary>
        public event Action<IPublisher> SubscribeToChanged;

        /// <summary>
        /// Возникает, когда операция отписалась от событий в программе.
        /// </summary>
        public event Action UnsubscribeEventsChanged;

        /// <summary>
        /// Возникает, когда результат был изменен.
        /// </summary>
        public event Action ResultChanged;

        /// <summary>
        /// Идентификатор объекта.
        /// </summary>
        public ApiObjectIdentifier Id { get; }

        /// <summary>
        /// Процент выполнения операции.
        /// </summary>
        public int Percent => Max == 0 ? 0 : (int)(100.0 * _current / Max);

        /// <summary>
        /// Прерывание операции.
        /// </summary>
        public void Abort()
        {
            // Setting the flag only requests the stop; Execute must poll Aborted, and Result may
            // hold partial data afterwards.
            Aborted = true;
        }

        /// <summary>
        /// Точка, в которой проверяется необходимость прервать операцию. Название условно.
        /// </summary>
        public int Current
        {
            get
            {
                return _current;
            }

            set
            {
                // Percent is read before _current changes so PercentChanged fires only when the
                // integer percent moves. For example, with Max 1000, steps 1 to 9 stay at 0 and no
                // event fires until 10.
                var oldPercentValue = Percent;
                _current = value;

                if (oldPercentValue != Percent)
                {
                    OnPercentChanged();
                }

                var t = DateTime.UtcNow;

                // Switch events are throttled to at most one per 25 ms of UTC time, so a tight
                // loop setting Current does not flood subscribers. The first switch fires only
                // once 25 ms have passed since construction.
                if ((t - _lastSwitchTime).TotalMilliseconds > 25)
                {
                    _lastSwitchTime = t;
                    OnSwitch();
                }
            }
        }

        /// <summary>
        /// Необходимость прерывания определяется в зависимости от параметров.
        /// </summary>
        public bool Aborted { get; private set; }

        /// <summary>
        /// Результат работы операции. В случае отмены выполнения либо ошибки в процессе расчета данные могут быть неактуальны.
        /// </summary>
        public T Result
        {
            get
            {
                return _result;
            }
            protected set
            {
                // ResultChanged is raised on every assignment, even when the same value is set
                // again.
                _result = value;
                ResultChanged?.Invoke();
            }
        }

        public abstract void Execute();

        public void OnSwitch()
        {
            SwitchChanged?.Invoke();
        }

        private void OnPercentChanged()
        {
            PercentChanged?.Invoke();
        }

        protected void OnSubscribeToChanged(IPublisher obj)
        {
            SubscribeToChanged?.Invoke(obj);
        }

        protected void OnUnsubscribeEventsChanged()
        {
            UnsubscribeEventsChanged?.Invoke();
        }

        /// <summary>
        /// Max 0 is allowed and makes Percent 0 instead of dividing by zero.
        /// </summary>
        protected int Max { get; set; }
    }
}
