/*
 * Wraps department operations (create, edit a property, delete, move) so that each one is run and
 * then recorded through an EventLogger. Every method follows the same shape. It reads the
 * department's name, runs the caller's delegate and writes an event record on success. On any
 * exception it writes an error record with the exception message and rethrows. The class holds no
 * state besides the injected EventLogger, so its calls need no particular order.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class DepartmentLogger
    {
        private readonly EventLogger _logger;

        public DepartmentLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// The creating delegate runs first, and the event record uses the returned department's
        /// name, object id and type id. If the delegate throws, or returns null so that reading
        /// result.Name throws, the error record carries only the exception message, because there
        /// is no department to identify.
        /// </summary>
        public IDepartment LogCreating(Func<IDepartment> creatingFunc)
        {
            try
            {
                var result = creatingFunc();

                _logger.AddEventRecord(
                    EventKind.DepChanged_CreateDepartment,
                    new[] { result.Name },
                    result.ObjectId,
                    result.TypeId
                );

                return result;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(
                    EventKind.DepChanged_CreateDepartment_Error,
                    new[] { ex.Message }
                );

                // A bare throw keeps the original stack trace, so the caller sees the same failure
                // after it has been logged.
                throw;
            }
        }

        /// <summary>
        /// Записывает в журнал редактирование свойств подразделения. 
        /// </summary>
        /// <typeparam name="T">Тип свойства таблицы.</typeparam>
        /// <param name="propertyEditingAction">Метод, который вызывает вообще
        /// для каждого свойства при редактировании.</param>
        /// <param name="department">Подразделение.</param>
        /// <param name="displayPropertyName">Имя свойства.</param>
        /// <param name="oldValue">Старое значение свойства объекта.</param>
        /// <param name="newValue">Новое значение свойства объекта.</param>
        public void LogPropertyEditing<T>(
            Action<IDepartment, T, T> propertyEditingAction,
            IDepartment department,
            string displayPropertyName,
            T oldValue,
            T newValue
        )
        {
            // The name is read before the action runs, so the record shows the name as it was even
            // if the action renames the department.
            var departmentName = department.Name;

            try
            {
                propertyEditingAction(department, oldValue, newValue);
                // This call sits inside the try. If writing the event record throws, the change
                // has already been applied, yet an error record is also written and the exception
                // is rethrown. A null old or new value becomes a null entry in the argument array
                // rather than throwing.
                _logger.AddEventRecord(
                    EventKind.DepChanged_DepPropertyChanged_Message,
                    new[] {
                        displayPropertyName,
                        departmentName,
                        oldValue?.ToString(),
                        newValue?.ToString()
                    },
                    department.ObjectId,
                    department.TypeId
                );
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.DepChanged_DepPropertyChanged_Error,
                    new[] {
                        displayPropertyName,
                        departmentName,
                        oldValue?.ToString(),
                        newValue?.ToString(),
                        exception.Message
                    },
                    department.ObjectId,
                    department.TypeId
                );

                throw;
            }
        }

        public void LogDeleting(
            Action deletingAction,
            IDepartment department
        )
        {
            // Captured before deletingAction so the logged name is the one the department had when
            // deletion was requested; ObjectId and TypeId are read afterwards from the same
            // reference.
            var departmentName = department.Name;
            try
            {
                deletingAction();
                _logger.AddEventRecord(
                    EventKind.DepChanged_DeleteDepartment,
                    new[] { departmentName },
                    department.ObjectId,
                    department.TypeId
                );
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.DepChanged_DeleteDepartment_Error,
                    new[] { departmentName, exception.Message },
                    department.ObjectId,
                    department.TypeId
                );

                throw;
            }
        }

        public void LogMoving(
            Action<IDepartment> action,
            IDepartment department,
            string oldParentName,
            string newParentName
        )
        {
            var departmentName = department.Name;
            try
            {
                // Only the department is handed to the action. The parent names come from the
                // caller and are logged as given, so nothing checks them against the department's
                // actual parents.
                action(department);
                _logger.AddEventRecord(
                    EventKind.DepChanged_MoveDepartment_Message,
                    new[] { departmentName, oldParentName, newParentName },
                    department.ObjectId,
                    department.TypeId
                );
            }
            catch (Exception exception)
            {
                _logger.AddErrorRecord(
                    EventKind.DepChanged_MoveDepartment_Error,
                    new[] { departmentName, oldParentName, newParentName, exception.Message },
                    department.ObjectId,
                    department.TypeId
                );

                throw;
            }
        }
    }
}
