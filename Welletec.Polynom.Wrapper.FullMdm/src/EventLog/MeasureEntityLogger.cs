using System;

using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>Логгер операций над классификатором.</summary>
    public class MeasureEntityLogger
    {
        private readonly EventLogger _logger;

        /// <summary>Конструктор.</summary>
        public MeasureEntityLogger(EventLogger logger)
        {
            _logger = logger;
        }

        #region Создание/удаление

        /// <summary>Записывает в журнал регистрации событий выполнение операции создания классификатора.</summary>
        /// <param name="creatingFunc">Функция выполнения операции создания классификатора.</param>
        /// <returns>Созданный классификатор.</returns>
        public IMeasureEntity LogCreating(Func<IMeasureEntity> creatingFunc)
        {
            try
            {
                // If creation throws, there is no object yet, so the error record has only the
                // message and no ids.
                var result = creatingFunc();
                _logger.AddEventRecord(EventKind.CreatingOfMeasureEntity, new[] { result.Name }, result.ObjectId, result.TypeId);
                return result;
            }
            catch (Exception ex)
            {
                // Written with no object or type id, because no entity exists to attach it to.
                _logger.AddErrorRecord(EventKind.ErrorCreatingOfMeasureEntity, new[] { ex.Message });
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции удаления классификатора.</summary>
        /// <param name="deletingAction">Действие выполнения операции удаления классификатора.</param>
        /// <param name="measureEntity">Классификатор.</param>
        public void LogDeleting(Action deletingAction, IMeasureEntity measureEntity)
        {
            // The name is read before deletion, since the entity may no longer give a usable name
            // once it is gone.
            var measureEntityName = measureEntity.Name;
            try
            {
                deletingAction();
                // The ids are read from the deleted object after the delete; this relies on the
                // object still returning them.
                _logger.AddEventRecord(EventKind.DeletingOfMeasureEntity, new[] { measureEntityName }, measureEntity.ObjectId, measureEntity.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { measureEntityName, ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorDeletingOfMeasureEntity, eventParts, measureEntity.ObjectId, measureEntity.TypeId);
                throw;
            }
        }

        #endregion

        #region Редактирование

        /// <summary>Записывает в журнал регистрации событий выполнение операции редактирования классификатора.</summary>
        /// <typeparam name="TValue">Тип значения редактируемого свойства.</typeparam>
        /// <param name="propertyEditingAction">Действие выполнения операции редактирования классификатора.</param>
        /// <param name="measureEntity">Классификатор.</param>
        /// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
        /// <param name="oldValue">Старое значение свойства.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        public void LogPropertyEditing<TValue>(
            Action<IMeasureEntity, TValue, TValue> propertyEditingAction, IMeasureEntity measureEntity, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            var measureEntityName = measureEntity.Name;
            try
            {
                propertyEditingAction(measureEntity, oldValue, newValue);
                // Null values become null entries in the message, not the word "null";
                // TValue.ToString decides the text.
                var eventParts = new[] { displayPropertyName, measureEntityName, oldValue?.ToString(), newValue?.ToString() };
                _logger.AddEventRecord(EventKind.MeasureEntityPropertyHasBeenUpdated, eventParts, measureEntity.ObjectId, measureEntity.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { displayPropertyName, measureEntityName, oldValue?.ToString(), newValue?.ToString(), ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorUpdatingOfMeasureEntityProperty, eventParts, measureEntity.ObjectId, measureEntity.TypeId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции редактирования классификатора.</summary>
        /// <typeparam name="TValue">Тип значения редактируемого свойства.</typeparam>
        /// <param name="propertyEditingAction">Действие выполнения операции редактирования классификатора.</param>
        /// <param name="measureEntity">Классификатор.</param>
        /// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
        /// <param name="oldValue">Старое значение свойства.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        public void LogPropertyEditingWithoutValues<TValue>(
            Action<IMeasureEntity, TValue, TValue> propertyEditingAction, IMeasureEntity measureEntity, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            // Used for values that should not be written into the journal; only the property name
            // and the entity name are recorded.
            var measureEntityName = measureEntity.Name;

            try
            {
                propertyEditingAction(measureEntity, oldValue, newValue);
                var eventParts = new[] { displayPropertyName, measureEntityName };
                _logger.AddEventRecord(
                    EventKind.MeasureEntityPropertyHasBeenUpdatedWithoutValues, eventParts, measureEntity.ObjectId, measureEntity.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { displayPropertyName, measureEntityName, ex.Message };
                _logger.AddErrorRecord(
                    EventKind.ErrorUpdatingOfMeasureEntityPropertyWithoutValues, eventParts, measureEntity.ObjectId, measureEntity.TypeId);
                throw;
            }
        }

        #endregion
    }
}
