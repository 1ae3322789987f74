/*
 * Wraps permission operations supplied by the caller so that each outcome is written to the event
 * log through the shared EventLogger. Every public method first runs the given delegate, then adds
 * a success record with the permission's name and identifiers. If the delegate throws, the method
 * adds an error record carrying the exception message and rethrows, so callers still see the
 * original failure and result.
 */
using Welletec.Polynom.Engine.Common.Interfaces;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model.Permissions;
using System;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    public class PermissionLogger
    {
        private readonly EventLogger _logger;

        public PermissionLogger(EventLogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns the permission built by creatingFunc. On failure no permission exists yet, so
        /// the error record uses 0 for both object and type identifiers, with the exception message
        /// as its only text.
        /// </summary>
        public IPermission LogCreating(Func<IPermission> creatingFunc)
        {
            try
            {
                // An exception from AddEventRecord below also lands in the catch, where it is
                // recorded as a failed creation and then rethrown.
                var permission = creatingFunc();

                _logger.AddEventRecord(EventKind.LogMessage_PermissionCreate, new string[]
                    { permission.Name }, permission.ObjectId, permission.TypeId, Guid.Empty);

                return permission;
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_PermissionCreateFailed, new string[]
                    { ex.Message }, 0, 0, Guid.Empty);

                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// The action performs the edit and receives both values, which are also rendered as text.
        /// A null value gives a null entry instead of throwing; for example, a nullable int going
        /// from null to 5 yields { displayPropertyName, name, null, "5" }.
        /// </summary>
        public void LogPropertyEditing<T>(Action<IPermission, T, T> propertyEditingAction, IPermission permission,
            string displayPropertyName, T oldValue, T newValue)
        {
            // The name is read before the action, so both records show it as it was before the
            // edit, even when the edited property is the name.
            var name = permission.Name;

            try
            {
                propertyEditingAction(permission, oldValue, newValue);

                _logger.AddEventRecord(EventKind.LogMessage_PermissionEdit, new string[]
                    { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString() },
                    permission.ObjectId, permission.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_PermissionEditFailed, new string[]
                    { displayPropertyName, name, oldValue?.ToString(), newValue?.ToString(), ex.Message }, permission.ObjectId,
                    permission.TypeId, Guid.Empty);

                throw;
            }
        }

        /// <summary>
        /// Same flow as LogPropertyEditing, but the values only reach the action and are left out
        /// of both records.
        /// </summary>
        public void LogPropertyEditingWithoutValues<T>(Action<IPermission, T, T> propertyEditingAction, IPermission permission,
            string displayPropertyName, T oldValue, T newValue)
        {
            var name = permission.Name;

            try
            {
                propertyEditingAction(permission, oldValue, newValue);

                _logger.AddEventRecord(EventKind.LogMessage_PermissionEditWithoutValues, new string[]
                    { displayPropertyName, name }, permission.ObjectId, permission.TypeId, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_PermissionEditWithoutValuesFailed, new string[]
                    { displayPropertyName, name, ex.Message }, permission.ObjectId, permission.TypeId, Guid.Empty);

                throw;
            }
        }

        public void LogDeleting(Action deletingAction, IPermission permission)
        {
            // The name is captured before deletingAction runs, and both records use this value
            // instead of reading the object after deletion.
            var name = permission.Name;

            try
            {
                deletingAction();

                _logger.AddEventRecord(EventKind.LogMessage_PermissionDelete, new string[]
                    { name }, permission.ObjectId, 0, Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_PermissionDeleteFailed, new string[]
                    { name, ex.Message }, permission.ObjectId, permission.TypeId, Guid.Empty);

                throw;
            }
        }

        /// <summary>
        /// The change is done entirely by changingAction, which receives none of these arguments.
        /// The booleans are logged as "True" or "False".
        /// </summary>
        public void LogPermissionForRoleChanging(Action changingAction, IPermission permission, IRole role, bool oldValue, bool newValue)
        {
            var permissionName = permission.Name;
            var roleName = role.Name;

            try
            {
                changingAction();

                _logger.AddEventRecord(EventKind.LogMessage_PermissionForRoleChange, new string[]
                    { permissionName, roleName, oldValue.ToString(), newValue.ToString() }, permission.ObjectId, permission.TypeId, 
                    Guid.Empty);
            }
            catch (Exception ex)
            {
                _logger.AddErrorRecord(EventKind.LogMessage_PermissionForRoleChangeFailed, new string[]
                    { permissionName, roleName, oldValue.ToString(), newValue.ToString(), ex.Message }, permission.ObjectId, permission.TypeId, 
                    Guid.Empty);

                throw;
            }
        }
    }
}
