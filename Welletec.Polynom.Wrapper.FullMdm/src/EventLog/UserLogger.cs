/*
 * Journals each operation on users by handing the operation, unrun, to EventLogger.Log. Each call
 * passes a success kind, a failure kind, the user and the record's arguments.
 */
using System;
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Security.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog
{
    /// <summary>
    /// Logs the operations on users. Users carry no separate id, so Guid.Empty is passed as the
    /// last id in each entry.
    /// </summary>
    public class UserLogger
    {
        private readonly EventLogger _logger;

        public UserLogger(EventLogger logger)
        {
            _logger = logger;
        }

        public IUser LogCreating(Func<IUser> creatingFunc)
        {
            // The user does not exist yet, so null goes in as the logged object; the method
            // returns whatever Log gives back for creatingFunc.
            return _logger.Log(creatingFunc, EventKind.UserCreated, EventKind.UserNotCreated, null, Guid.Empty);
        }

        public void LogPropertyEditing<T>(Action<IUser, T, T> propertyEditingAction, IUser user, string displayPropertyName, T oldValue, T newValue)
        {
            // Values become text through ToString, and a null value goes in as null rather than as
            // text.
            _logger.Log(() => propertyEditingAction(user, oldValue, newValue), EventKind.UserPropertyEdited, EventKind.UserPropertyNotEdited,
                user, Guid.Empty, displayPropertyName, EventLogger.NameOf(user), oldValue?.ToString(), newValue?.ToString());
        }

        public void LogPropertyEditingWithoutValues<T>(Action<IUser, T, T> propertyEditingAction, IUser user, string displayPropertyName, T oldValue, T newValue)
        {
            // Same action and event kinds as LogPropertyEditing, but the record carries only the
            // property name and the user name; the values reach only the action.
            _logger.Log(() => propertyEditingAction(user, oldValue, newValue), EventKind.UserPropertyEdited, EventKind.UserPropertyNotEdited,
                user, Guid.Empty, displayPropertyName, EventLogger.NameOf(user));
        }

        public void LogRoleAdding(Action<IUser, IRole> addingAction, IUser user, IRole role)
        {
            _logger.Log(() => addingAction(user, role), EventKind.UserRoleAdded, EventKind.UserRoleNotAdded,
                user, Guid.Empty, EventLogger.NameOf(user), EventLogger.NameOf(role));
        }

        public void LogRoleRemoving(Action<IUser, IRole> removingAction, IUser user, IRole role)
        {
            _logger.Log(() => removingAction(user, role), EventKind.UserRoleRemoved, EventKind.UserRoleNotRemoved,
                user, Guid.Empty, EventLogger.NameOf(user), EventLogger.NameOf(role));
        }

        public void LogPasswordChanging(Action<IUser> changingAction, IUser user)
        {
            // No password value is passed, so the record names only the user.
            _logger.Log(() => changingAction(user), EventKind.UserPasswordChanged, EventKind.UserPasswordNotChanged,
                user, Guid.Empty, EventLogger.NameOf(user));
        }

        public void LogDeleting(Action deletingAction, IUser user)
        {
            // The user's name is read as an argument before Log can run deletingAction, so the
            // record still names the user being deleted.
            _logger.Log(deletingAction, EventKind.UserDeleted, EventKind.UserNotDeleted, user, Guid.Empty, EventLogger.NameOf(user));
        }
    }
}
