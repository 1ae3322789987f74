using System;

using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Measurements.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>Логгер операций над единицей измерения.</summary>
    public class MeasureUnitLogger
    {
        private readonly EventLogger _logger;

        /// <summary>Конструктор.</summary>
        public MeasureUnitLogger(EventLogger logger)
        {
            _logger = logger;
        }

        #region Создание/удаление

        /// <summary>Записывает в журнал регистрации событий выполнение операции создания единицы измерения.</summary>
        /// <param name="creatingFunc">Функция выполнения операции создания единицы измерения.</param>
        /// <returns>Созданная единица измерения.</returns>
        public IMeasureUnit LogCreating(Func<IMeasureUnit> creatingFunc)
        {
            try
            {
                // Any failure inside the factory is logged and rethrown; the creation record needs
                // the name and ids of the result.
                var result = creatingFunc();
                _logger.AddEventRecord(EventKind.CreatingOfMeasureUnit, new[] { result.Name }, result.ObjectId, result.TypeId);
                return result;
            }
            catch (Exception ex)
            {
                // Has no ids, because creation failed before any unit existed.
                _logger.AddErrorRecord(EventKind.ErrorCreatingOfMeasureUnit, new[] { ex.Message });
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции удаления единицы измерения.</summary>
        /// <param name="deletingAction">Действие выполнения операции удаления единицы измерения.</param>
        /// <param name="measureUnit">Единица измерения.</param>
        public void LogDeleting(Action deletingAction, IMeasureUnit measureUnit)
        {
            // Captured before deletion so both the success record and the failure record name the
            // unit.
            var measureUnitName = measureUnit.Name;
            try
            {
                deletingAction();
                _logger.AddEventRecord(EventKind.DeletingOfMeasureUnit, new[] { measureUnitName }, measureUnit.ObjectId, measureUnit.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { measureUnitName, ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorDeletingOfMeasureUnit, eventParts, measureUnit.ObjectId, measureUnit.TypeId);
                throw;
            }
        }

        #endregion

        #region Редактирование

        /// <summary>Записывает в журнал регистрации событий выполнение операции редактирования единицы измерения.</summary>
        /// <typeparam name="TValue">Тип значения редактируемого свойства.</typeparam>
        /// <param name="propertyEditingAction">Действие выполнения операции редактирования единицы измерения.</param>
        /// <param name="measureUnit">Единица измерения.</param>
        /// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
        /// <param name="oldValue">Старое значение свойства.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        public void LogPropertyEditing<TValue>(Action<IMeasureUnit, TValue, TValue> propertyEditingAction, IMeasureUnit measureUnit, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            var measureUnitName = measureUnit.Name;
            try
            {
                propertyEditingAction(measureUnit, oldValue, newValue);
                // ToString of TValue gives the text, so its format depends on that type and the
                // current culture.
                var eventParts = new[] { displayPropertyName, measureUnitName, oldValue?.ToString(), newValue?.ToString() };
                _logger.AddEventRecord(EventKind.MeasureUnitPropertyHasBeenUpdated, eventParts, measureUnit.ObjectId, measureUnit.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { displayPropertyName, measureUnitName, oldValue?.ToString(), newValue?.ToString(), ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorUpdatingOfMeasureUnitProperty, eventParts, measureUnit.ObjectId, measureUnit.TypeId);
                throw;
            }
        }

        /// <summary>Записывает в журнал регистрации событий выполнение операции редактирования единицы измерения.</summary>
        /// <typeparam name="TValue">Тип значения редактируемого свойства.</typeparam>
        /// <param name="propertyEditingAction">Действие выполнения операции редактирования единицы измерения.</param>
        /// <param name="measureUnit">Единица измерения.</param>
        /// <param name="displayPropertyName">Отображаемое имя редактируемого свойства.</param>
        /// <param name="oldValue">Старое значение свойства.</param>
        /// <param name="newValue">Новое значение свойства.</param>
        public void LogPropertyEditingWithoutValues<TValue>(Action<IMeasureUnit, TValue, TValue> propertyEditingAction, IMeasureUnit measureUnit, string displayPropertyName, TValue oldValue, TValue newValue)
        {
            var measureUnitName = measureUnit.Name;

            try
            {
                propertyEditingAction(measureUnit, oldValue, newValue);
                // Values are left out of this record on purpose; only the property name and the
                // unit name are kept.
                var eventParts = new[] { displayPropertyName, measureUnitName };
                _logger.AddEventRecord(EventKind.MeasureUnitPropertyHasBeenUpdatedWithoutValues, eventParts, measureUnit.ObjectId, measureUnit.TypeId);
            }
            catch (Exception ex)
            {
                var eventParts = new[] { displayPropertyName, measureUnitName, ex.Message };
                _logger.AddErrorRecord(EventKind.ErrorUpdatingOfMeasureUnitPropertyWithoutValues, eventParts, measureUnit.ObjectId, measureUnit.TypeId);
                throw;
            }
        }

        #endregion
    }
}
